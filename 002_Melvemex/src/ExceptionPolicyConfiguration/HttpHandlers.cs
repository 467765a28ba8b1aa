using System.Net.Http;
using System.Runtime.CompilerServices;

namespace HttpHandlers
{
    /// <summary>
    /// The add-in's HTTP handler chain, always built as ProxyErrorHandler(ServiceErrorHandler(InnerNetworkHandler())) (loader,
    /// exception policy, web API client): outermost the proxy-error translation
    /// (PlPlacer.WebProxy.WebProxyHandler).
    /// </summary>
    public class ProxyErrorHandler : global::PlPlacer.WebProxy.WebProxyHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProxyErrorHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }
    }

    /// <summary>
    /// The two handlers of MessageHandlers/ServiceErrorHandler.cs in file order: a 503 becomes
    /// ServiceUnavailableException, a connection reset without TLS 1.2 becomes Tls12RequiredException.
    /// </summary>
    public class ServiceErrorHandler : global::MessageHandlers.ServiceUnavailableHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceErrorHandler(HttpMessageHandler innerHandler) : base(new global::MessageHandlers.TlsErrorHandler(innerHandler))
        {
        }
    }

    /// <summary>The innermost layer: the framework's HTTP client handler (system proxy settings), or the network
    /// handler it is given (the web API client hands in its decompressing, cache-aware handler).</summary>
    public class InnerNetworkHandler : DelegatingHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InnerNetworkHandler() : base(new HttpClientHandler())
        {
        }

        public InnerNetworkHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }
    }
}
