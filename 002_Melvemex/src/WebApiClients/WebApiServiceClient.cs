using System;
using System.Collections.Generic;
using System.Net.Http;
using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Newtonsoft.Json;
using HttpHandlers;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;
using System.Threading.Tasks;

namespace WebApiClients
{
    public partial class WebApiServiceClient : IWebApiServiceClient, IDisposable
    {
        private readonly string _apiKey;

        private readonly HttpClient _httpClient;

        private readonly KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
            _middlePolicy;

        private readonly string _contextHeader;
        

        public WebApiServiceClient(string baseAddress, string apiKey, string productName, bool useCache, string contextHeader, string firstHeader, string secondHeader,
            SignIn.ISignInSession innerPolicy,
            KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM middlePolicy,
            UpdateServices.IUpdateClient outerPolicy)
        {
            // This runs before any argument is checked, so it still runs when the constructor then
            // throws.
            DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // A whitespace-only base address is rejected here, because new Uri below cannot build
            // an absolute address from it.
            if(string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67470));
            }

            // The key only has to be non-empty here; whitespace passes this check and is sent as a
            // header value.
            if (string.IsNullOrEmpty(apiKey))
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67500));
            }

            if (innerPolicy == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9062));
            }

            if (middlePolicy == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67518));
            }

            if (outerPolicy == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67518));
            }

            _apiKey = apiKey;
            _contextHeader = contextHeader;
            _middlePolicy = middlePolicy;
            // GZip and Deflate responses are decompressed by the handler, so the layers wrapped
            // around it and the callers read plain content.
            WebRequestHandler webRequestHandler = new WebRequestHandler
            {
                AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
            };
            // With caching on, the default cache level applies. With it off, NoCacheNoStore
            // neither reads cached responses nor stores new ones.
            if (useCache)
            {
                webRequestHandler.CachePolicy =
                    new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Default);
            }
            else
            {
                webRequestHandler.CachePolicy = new System.Net.Cache.RequestCachePolicy(
                    System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            }
            // Each wrapper takes the handler built inside it, so the outer policy runs first on a
            // request and last on its response, and the web request handler is innermost, nearest
            // the network. Reordering these calls changes which policy sees retries, failures and
            // final responses.
            HttpMessageHandler handlerWrap = outerPolicy.WrapHandler(middlePolicy.NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(innerPolicy.CreateAuthorizationHandler(new ProxyErrorHandler(new ServiceErrorHandler(new InnerNetworkHandler(webRequestHandler))))));
            _httpClient = new HttpClient(handlerWrap)
            {
                BaseAddress = new Uri(baseAddress)
            };
            _httpClient.DefaultRequestHeaders.Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67572), _apiKey);
            // The user agent combines the product name with a version taken from a loaded
            // component. ProductHeaderValue throws if the name is empty or contains characters
            // that are not allowed in a token.
            _httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue(
                new System.Net.Http.Headers.ProductHeaderValue(productName, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).Version)));
            // Existing Accept values are cleared first, so only the single media type added next
            // is sent.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67604)));
            // Headers.Add throws on a value it cannot parse, so a bad context or identification
            // value fails at construction rather than on the first request.
            _httpClient.DefaultRequestHeaders.Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67640), _contextHeader);
            _httpClient.DefaultRequestHeaders.Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67668), firstHeader);
            _httpClient.DefaultRequestHeaders.Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67706), secondHeader);
            // This replaces the process-wide Newtonsoft default settings, so every JsonConvert
            // call in the host after this constructor runs uses them, not just this client. Dates
            // are kept as strings when parsed and written as UTC ISO text, and null members are
            // left out when serializing.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateParseHandling = DateParseHandling.None,
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        /// <summary>
        /// Disposing the client also disposes the whole handler chain it was given.
        /// </summary>
        public void Dispose() => _httpClient.Dispose();

        /// <summary>
        /// Query values are put into the path and query string unescaped, so reserved characters in
        /// type or diameter change the URL.
        /// </summary>
        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetBracketFamiliesAsync(int productLineId,
            string type, string diameter) => await GetContentAsync($"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}");

        /// <summary>
        /// This blocks the caller until the request finishes. Task.Run moves the async work off the
        /// caller's context first, so awaits inside it do not need the blocked thread to resume.
        /// </summary>
        public IDictionary<string, IEnumerable<DTOProperty>> GetBracketProperties(int productLineId,
            string productGroupCode, string type, string diameter) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameter)).GetAwaiter().GetResult();

        /// <summary>
        /// This blocks the same way to fetch the article providers synchronously.
        /// GetAwaiter().GetResult() rethrows the original exception rather than wrapping it in an
        /// AggregateException.
        /// </summary>
        public IList<DTOArticleProvider> LoadArticleProviders() =>
                Task.Run(LoadArticleProviderInternalAsync).GetAwaiter().GetResult();

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetBendFamiliesAsync(
            int productLineId, string type, string diameterIn, string diameterOut) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&diameterOut={diameterOut}");

        public IDictionary<string, IEnumerable<DTOProperty>> GetBendProperties(int productLineId,
            string productGroupCode, string type, string diameterIn, string diameterOut) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut)).GetAwaiter().GetResult(); 

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetAccessFamiliesAsync(int productLineId,
            string type, string diameter) => await GetContentAsync($"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}");

        public IDictionary<string, IEnumerable<DTOProperty>> GetAccessProperties(int productLineId,
            string productGroupCode, string type, string diameter) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameter)).GetAwaiter().GetResult();

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceFlangeFamiliesAsync(int productLineId,
            string type, string diameterIn, string pressureStage) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&pressureStage={pressureStage}");

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetCompensatorFamiliesAsync(int productLineId,
            string type, string diameter, string pressureStage) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}&pressureStage={pressureStage}");

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceTapFamiliesAsync(int productLineId,
            string type, string diameter) => await GetContentAsync($"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}");

        public IDictionary<string, IEnumerable<DTOProperty>> GetCompensatorProperties(int productLineId,
            string productGroupCode, string type, string diameterIn, string pressure) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameterIn, pressure)).GetAwaiter().GetResult();

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionPieceFamiliesAsync(
            int productLineId, string type, string diameterIn, string diameterOut) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&diameterOut={diameterOut}");

        public IDictionary<string, IEnumerable<DTOProperty>> GetConnectionProperties(int productLineId,
            string productGroupCode, string type, string diameterIn, string diameterOut) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut)).GetAwaiter().GetResult();

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingFamiliesAsync(
            int productLineId, string type, string diameterIn, string diameterOut) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&diameterOut={diameterOut}");

        public IDictionary<string, IEnumerable<DTOProperty>> GetCouplingProperties(int productLineId,
            string productGroupCode, string type, string diameterIn, string diameterOut) => Task.Run(() => GetClosestStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut)).GetAwaiter().GetResult();

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeFamiliesAsync(
            int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecondBranch) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&diameterOut={diameterOut}&diameterBranch={diameterBranch}&diameterSecondBranch={diameterSecondBranch}");
    }
}
