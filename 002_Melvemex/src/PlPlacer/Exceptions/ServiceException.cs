using System;
using System.Runtime.CompilerServices;
using PlPlacer.Runtime;
namespace PlPlacer.Exceptions
{
    /// <summary>
    /// The base type for service errors, so callers can catch them all in one place.
    /// </summary>
    public class ServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">پیغام خطا.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceException(string message) : base(message)
        {
            RuntimeGuard.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">پیغام خطا.</param>
        /// <param name="innerException">استثنای درونی.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceException(string message, Exception innerException) : base(message, innerException)
        {
            RuntimeGuard.Initialize();
        }
    }
}
