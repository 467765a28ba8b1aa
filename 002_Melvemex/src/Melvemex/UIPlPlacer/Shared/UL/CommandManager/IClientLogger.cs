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

    /// <summary>
    /// The client logger over the add-in's log (<see cref="Melvemex.Core.Runtime.Log"/>): a method's scope is
    /// its type and name, the source <see cref="WingsRetter.HandleException"/> writes the scope's errors under.
    /// </summary>
    public sealed class ClientLogger : IClientLogger
    {
        public IClientLogScope HandlePerformanceAndExceptionHandling(Type declaringType, string methodName, int key) => new Scope($"{declaringType?.FullName}.{methodName}");

        private sealed class Scope : IClientLogScope
        {
            private readonly string _handle;

            public Scope(string handle)
            {
                _handle = handle;
            }

            public string Start() => _handle;
        }
    }
}
