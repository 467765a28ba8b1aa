using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ClientApi.Exceptions;
using Melvemex.Apps.HttpCommunication.WebProxy;
using MessageHandlers;
using ProxyHandling;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The HTTP message handlers and the proxy error classification.</summary>
    public class HttpHandlerTests
    {
        private sealed class Answer : HttpMessageHandler
        {
            private readonly Func<HttpRequestMessage, HttpResponseMessage> respond;
            public Answer(Func<HttpRequestMessage, HttpResponseMessage> respond) { this.respond = respond; }
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                return Task.FromResult(respond(request));
            }
        }

        private static HttpResponseMessage Send(HttpMessageHandler handler, string url)
        {
            using (var client = new HttpClient(handler, false))
            {
                return client.GetAsync(url).GetAwaiter().GetResult();
            }
        }

        [Fact]
        public void ServiceUnavailableHandler_Turns503IntoAnExceptionNamingTheAddress()
        {
            var handler = new ServiceUnavailableHandler(new Answer(r => new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { RequestMessage = r }));
            var ex = Assert.Throws<ServiceUnavailableException>(() => Send(handler, "http://service.test/api"));
            Assert.Equal("http://service.test/api", ex.RequestUri);

            var ok = new ServiceUnavailableHandler(new Answer(r => new HttpResponseMessage(HttpStatusCode.InternalServerError) { RequestMessage = r }));
            Assert.Equal(HttpStatusCode.InternalServerError, Send(ok, "http://service.test/api").StatusCode);
        }

        [Fact]
        public void TlsErrorHandler_BlamesAConnectionResetOnTls12OnlyWhenTls12IsOff()
        {
            var reset = new HttpRequestException("send failed", new SocketException((int)SocketError.ConnectionReset));
            var handler = new TlsErrorHandler(new Answer(r => { throw reset; }));
            SecurityProtocolType protocols = ServicePointManager.SecurityProtocol;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11;
                var ex = Assert.Throws<Tls12RequiredException>(() => Send(handler, "https://service.test/"));
                Assert.Same(reset, ex.InnerException);

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                Assert.Same(reset, Assert.Throws<HttpRequestException>(() => Send(handler, "https://service.test/")));
            }
            finally
            {
                ServicePointManager.SecurityProtocol = protocols;
            }
        }

        [Fact]
        public void ProxyErrorHandler_Classifies407_AndNeverWrapsAProxyExceptionTwice()
        {
            var handler = WebProxyErrorHandler.Instance;
            var request = new HttpRequestMessage(HttpMethod.Get, "http://service.test/");

            handler.ThrowIfProxyError(new HttpResponseMessage(HttpStatusCode.OK));
            var fromResponse = Assert.Throws<WebProxyException>(() => handler.ThrowIfProxyError(new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired)));
            Assert.Equal(WebProxyErrorType.ProxyServerRequired, fromResponse.ErrorType);

            var fromException = Assert.Throws<WebProxyException>(() => handler.ThrowIfProxyError(new System.Web.HttpException(407, "proxy"), request));
            Assert.Equal(WebProxyErrorType.ProxyAuthentication, fromException.ErrorType);

            var existing = new WebProxyException(WebProxyErrorType.NetworkUnreachable);
            Assert.Same(existing, Assert.Throws<WebProxyException>(() => handler.ThrowIfProxyError(new AggregateException(existing), request)));
        }
    }
}
