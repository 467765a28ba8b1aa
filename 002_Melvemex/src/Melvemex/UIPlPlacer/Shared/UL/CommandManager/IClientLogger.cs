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
    /// The client logger: it writes nothing itself, it only builds a method's handle (its type and name);
    /// <see cref="WingsRetter.HandleException"/> writes the scope's errors to the add-in's log under that handle.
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
