using System;
using System.Runtime.CompilerServices;
using PlPlacer.Runtime;
namespace PlPlacer.Exceptions
{
    /// <summary>
    /// Signals that a request failed before any response came back.
    /// </summary>
    internal class ConnectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionException"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectionException()
        {
            RuntimeGuard.Initialize();
        }
    }
}
