namespace PlPlacer.Services {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Melvemex.PlPlacer.TransferLayer;
    using Newtonsoft.Json;

    /// <summary>
    /// Base of the placer's web API clients (ProductMapApiClient): owns one HttpClient and turns a
    /// property-map request into the map the service returns. The service address is not in the
    /// tree; the owner sets BaseAddress before the first request.
    /// </summary>
    public abstract class ApiClientBase : IDisposable {

        private readonly HttpClient client = new HttpClient();

        public Uri BaseAddress {
            get { return client.BaseAddress; }
            set { client.BaseAddress = value; }
        }

        /// <summary>
        /// Sends the GET request for one property map (url is relative to BaseAddress and already
        /// carries the query) and reads the JSON reply: selector name → its properties. A failed
        /// request throws, naming the map, product line, group and filters.
        /// </summary>
        protected async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetPropertyMapAsync(
            string mapName, int productLineId, string productGroupCode, IDictionary<string, string> queryString, string url) {
            using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false)) {
                if (!response.IsSuccessStatusCode) {
                    string filters = string.Join("&", queryString.Select(pair => pair.Key + "=" + pair.Value));
                    throw new HttpRequestException(string.Format("{0} ({1}, {2}, {3}): {4} {5}",
                        mapName, productLineId, productGroupCode, filters, (int)response.StatusCode, response.ReasonPhrase));
                }
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<Dictionary<string, IEnumerable<DTOProperty>>>(body);
            }
        }

        public void Dispose() {
            client.Dispose();
        }
    }
}
