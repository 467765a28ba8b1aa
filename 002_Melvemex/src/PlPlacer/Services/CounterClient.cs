/*
 * Queries a counter endpoint over HTTP and returns the response body parsed as an integer. The
 * constructor normalises the base URL so it ends with a fixed suffix, and builds an HttpClient,
 * splicing an optional DelegatingHandler chain onto a new HttpClientHandler. GetCount builds the
 * request URL from the base URL, scope, name and a UTC timestamp, then blocks until the reply is
 * read. Dispose releases the shared client.
 */
namespace PlPlacer.Services {
    using System;
    using System.Globalization;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    
    internal class CounterClient : ICounterClient, IDisposable {
        
        private readonly string baseUrl;
        
        private readonly HttpClient client;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CounterClient(string baseUrl, DelegatingHandler handler) {
            // Null, empty and whitespace-only base URLs are all rejected here.
            if (string.IsNullOrWhiteSpace(baseUrl)) {
                throw new System.ArgumentNullException(Common.StringTable.Get(216626));
            }
            this.baseUrl = baseUrl;
            // The suffix is appended at most once, so a base URL that already ends with it is kept
            // as is.
            if ((this.baseUrl.
                        EndsWith(Common.StringTable.Get(6354)) 
                        == false)) {
                this.baseUrl = (this.baseUrl + Common.StringTable.Get(6354));
            }
            System.Net.Http.HttpClientHandler clientHandler = new System.Net.Http.HttpClientHandler();
            if ((handler != null)) {
                System.Net.Http.DelegatingHandler innermost = handler;
                // Walks to the deepest DelegatingHandler; it stops at the first InnerHandler that
                // is null or not a DelegatingHandler.
                for (
                ; ((innermost.InnerHandler != null) 
                            && (innermost.InnerHandler is System.Net.Http.DelegatingHandler));
                 ) {
                    innermost = ((System.Net.Http.DelegatingHandler)(innermost.InnerHandler));
                }
                // The new HttpClientHandler is attached only when the chain ends empty, because a
                // DelegatingHandler without an inner handler cannot send; if the chain already
                // ends in another handler, clientHandler is left unused.
                if ((innermost.InnerHandler == null)) {
                    innermost.InnerHandler = clientHandler;
                }
                this.client = new System.Net.Http.HttpClient(handler);
            }
            else {
                this.client = new System.Net.Http.HttpClient(clientHandler);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
            this.client?.Dispose();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetCount(string name, string scope, System.DateTime since) {
            string url;
            if (string.IsNullOrWhiteSpace(name)) {
                throw new System.ArgumentNullException(Common.StringTable.Get(360550));
            }
            if (string.IsNullOrWhiteSpace(scope)) {
                throw new System.ArgumentNullException(Common.StringTable.Get(9632));
            }
            // The time is converted to UTC before formatting, so a local time and its UTC
            // equivalent give the same URL; invariant culture keeps the text independent of the
            // machine's settings.
            url = string.Format(Common.StringTable.Get(361212), this.baseUrl, scope, name, since.ToUniversalTime().ToString(Common.StringTable.Get(360712), System.Globalization.CultureInfo.InvariantCulture));
            // Task.Run starts the request on a thread-pool thread and each Result blocks until it
            // completes; the status code is not checked, so the body is parsed whatever it holds,
            // and a non-numeric body makes Convert.ToInt32 throw.
            return System.Convert.ToInt32(System.Threading.Tasks.Task.Run<HttpResponseMessage>(() => this.client.GetAsync(new System.Uri(url))).Result.Content.ReadAsStringAsync().Result, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
