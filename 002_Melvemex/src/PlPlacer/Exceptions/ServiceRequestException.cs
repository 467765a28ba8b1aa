using System;
using System.Runtime.CompilerServices;
using PlPlacer.Runtime;
namespace PlPlacer.Exceptions
{
    /// <summary>
    /// A ServiceException for one failed request, so callers can catch it alone or together with
    /// other service errors.
    /// </summary>
    public class ServiceRequestException : ServiceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceRequestException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">پیغام خطا.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceRequestException(string message) : base(message)
        {
            RuntimeGuard.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceRequestException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">پیغام خطا.</param>
        /// <param name="innerException">استثنای درونی.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceRequestException(string message, Exception innerException) : base(message, innerException)
        {
            RuntimeGuard.Initialize();
        }
    }
}
