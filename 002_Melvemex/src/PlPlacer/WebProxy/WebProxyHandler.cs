/*
 * A DelegatingHandler for an HttpClient pipeline. It forwards each request to the inner handler
 * unchanged. Any exception from the inner handler goes to WebProxyHelper, which may throw a
 * classified WebProxyException in its place.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace PlPlacer.WebProxy
{
    public class WebProxyHandler : DelegatingHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebProxyHandler(HttpMessageHandler httpMessageHandler)
            : base((HttpMessageHandler)httpMessageHandler)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                return await base.SendAsync(request, cancellationToken);
            }
            catch (Exception ex)
            {
                // HandleException throws whenever it finds a WebProxyException in the chain or
                // recognises a proxy or connection cause. It returns only for errors it cannot
                // classify.
                WebProxyHelper.Instance.HandleException(ex);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
