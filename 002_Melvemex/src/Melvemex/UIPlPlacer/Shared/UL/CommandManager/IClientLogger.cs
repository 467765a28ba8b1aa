using System;

namespace Melvemex.UIPlPlacer.Shared.UL.CommandManager
{
    /// <summary>Client logger: opens the performance and exception-handling scope of a method.</summary>
    public interface IClientLogger
    {
        IClientLogScope HandlePerformanceAndExceptionHandling(Type declaringType, string methodName, int key);
    }

    /// <summary>A method's logging scope; Start begins it and gives the handle later passed to <see cref="WingsRetter.HandleException"/>.</summary>
    public interface IClientLogScope
    {
        string Start();
    }
}
