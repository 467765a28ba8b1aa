/*
 * Wraps the inner handler so that any exception thrown while sending, whether a network failure or
 * a cancellation, reaches callers as a ConnectionException.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using PlPlacer.Exceptions;
using PlPlacer.Runtime;
namespace PlPlacer.Http
{
    internal class ConnectionErrorHandler : DelegatingHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionErrorHandler"/> class.
        /// </summary>
        /// <param name="innerHandler">نمونه‌ی رابط کنترلر HTTP زیرین.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectionErrorHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
            RuntimeGuard.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                return await base.SendAsync(request, cancellationToken);
            }
            catch (Exception e)
            {
                // The new exception carries no message and no inner exception, so the caught
                // exception's type and details are not passed on.
                throw new ConnectionException();
            }
        }
    }
}
