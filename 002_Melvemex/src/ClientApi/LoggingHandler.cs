/*
 * DelegatingHandler that passes each request to its inner handler and hands either the response or
 * the failure to HttpLogging.HttpLogger.
 */
using System;




using System.Runtime.CompilerServices;

using ClientApi.Exceptions;

using System.Net.Http;

using System.Threading;

using System.Threading.Tasks;

namespace ClientApi
{
    public class LoggingHandler : DelegatingHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoggingHandler(HttpMessageHandler innerHandler) : base(innerHandler) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // Declared outside the try so the catch blocks can dispose a response that arrived
            // before logging threw; it stays null if the inner send itself failed.
            HttpResponseMessage response = null;
            try
            {
                response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                HttpLogging.HttpLogger.Instance().Log(response);
                return response;
            }
            catch (WebProxyException)
            {
                response?.Dispose();
                throw;
            }
            catch (Exception ex)
            {
                response?.Dispose();
                HttpLogging.HttpLogger.Instance().Log(ex, request);
                throw;
            }
        }
    }
}
