using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer.Common;

namespace Melvemex.ExchangeModel.Structure
{
    /// <summary>
    /// The transport of the service client. Requests are GETs to the web service address of the
    /// add-in's key/value settings (PLIP2010Address, the key the web API client's settings read); each
    /// request's address template is kept in the same settings under the name of the method that sends
    /// it, and takes the product line, the product group code and the filters in the order given.
    /// Answers are JSON.
    /// </summary>
    public partial class ServiceClient
    {
        private const string ServiceAddressKey = "PLIP2010Address";

        private readonly HttpClient _httpClient;

        public ServiceClient() : this(new HttpClientHandler())
        {
        }

        public ServiceClient(HttpMessageHandler handler)
        {
            _httpClient = new HttpClient(handler) { BaseAddress = new Uri(KeyValueSettings.GetInstance()[ServiceAddressKey]) };
        }

        public void Dispose() => _httpClient.Dispose();

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForKitAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForKitAsync), productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch, diameterSecBranch);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForFlangeAsync(int productLineId, string productGroupCode, string type, string diameter) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForFlangeAsync), productLineId, productGroupCode, type, diameter);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForFittingPieceAsync(int productLineId, string productGroupCode, string type, string diameter) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForFittingPieceAsync), productLineId, productGroupCode, type, diameter);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForScrewedFittingAsync(int productLineId, string productGroupCode, string type, string diameter, string pressure) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForScrewedFittingAsync), productLineId, productGroupCode, type, diameter, pressure);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForPressureReducerAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string pressure) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForPressureReducerAsync), productLineId, productGroupCode, type, diameterIn, diameterOut, pressure);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForFlowpathAsync(int productLineId, string productGroupCode, string type, string diameter) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForFlowpathAsync), productLineId, productGroupCode, type, diameter);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForReducerAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForReducerAsync), productLineId, productGroupCode, type, diameterIn, diameterOut);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForTeeAsync(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForTeeAsync), productLineId, productGroupCode, type, diameter, diameterBranch);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForReducingTeeAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForReducingTeeAsync), productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch);

        public Task<IDictionary<string, IEnumerable<DTOProperty>>> GetAvailableArticlesByArticleGroupForSpecificationAsync(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage) =>
            GetArticlesAsync(nameof(GetAvailableArticlesByArticleGroupForSpecificationAsync), productLineId, productGroupCode, type, specification, diameter, pressureStage);

        /// <summary>The module's index of the families given; the family names go as one JSON value.</summary>
        public Task<CAggregatedIndex> GetAggregatedIndexAsync(IList<string> oExistingFamilies, string strEmcsModule) =>
            GetAsync<CAggregatedIndex>(CreateRequest(Address(nameof(GetAggregatedIndexAsync)), strEmcsModule, Uri.EscapeDataString(Newtonsoft.Json.JsonConvert.SerializeObject(oExistingFamilies))));

        public Task<IList<DTOLocalizationTranslation>> GetLocalizationTranslationsAsync() =>
            GetAsync<IList<DTOLocalizationTranslation>>(CreateLocalizedRequest(Address(nameof(GetLocalizationTranslationsAsync))));

        public Task<IList<DTOProductGroup>> GetProductGroupsAsync(int productLineId) =>
            GetAsync<IList<DTOProductGroup>>(CreateRequest(Address(nameof(GetProductGroupsAsync)), productLineId));

        public Task<IList<DTOProductLine>> GetProductLinesAsync() =>
            GetAsync<IList<DTOProductLine>>(CreateRequest(Address(nameof(GetProductLinesAsync))));

        /// <summary>The product lines of one article provider, under the key GetProductLinesByArticleProviderAsync.</summary>
        public Task<IList<DTOProductLine>> GetProductLinesAsync(int articleProviderId) =>
            GetAsync<IList<DTOProductLine>>(CreateRequest(Address("GetProductLinesByArticleProviderAsync"), articleProviderId));

        private Task<IDictionary<string, IEnumerable<DTOProperty>>> GetArticlesAsync(string requestName, int productLineId, string productGroupCode, params string[] filters) =>
            GetAsync<IDictionary<string, IEnumerable<DTOProperty>>>(CreateRequest(Address(requestName), new object[] { productLineId, productGroupCode }.Concat(filters.Select(Uri.EscapeDataString)).ToArray()));

        private static string Address(string requestName) => KeyValueSettings.GetInstance()[requestName];

        private async Task<T> GetAsync<T>(ServiceRequests.RequestBuilder request)
        {
            using (HttpResponseMessage response = await _httpClient.GetAsync(request.ToString()).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }

    /// <summary>The index of a module's families the service answers with (no member is read here).</summary>
    public class CAggregatedIndex
    {
    }

    public static class ServiceRequests
    {
        /// <summary>
        /// A request address relative to the service address: the web API client's request builder
        /// (RequestAddressing.RequestUriBuilder) under the names the service client calls.
        /// </summary>
        public class RequestBuilder : RequestAddressing.RequestUriBuilder
        {
            public RequestBuilder(string path) : base(path)
            {
            }

            public RequestBuilder WithArguments(params object[] args)
            {
                FormatPath(args);
                return this;
            }

            public RequestBuilder AddQueryParameter(string name, string value)
            {
                AppendQuery(name, value);
                return this;
            }
        }
    }

    public static class UserSettings
    {
        /// <summary>The user's language and localization the service client sends with each request; the add-in's settings store implements it.</summary>
        public interface LanguageSettings
        {
            string Language { get; }

            string Localization { get; }

            string GetLocalizationCode();
        }
    }

    /// <summary>The service registry the service client resolves the user's settings from.</summary>
    public static class ServiceLocator
    {
        public static class Registry
        {
            public static ServiceRegistry GetCurrent() => ServiceRegistry.Instance();
        }
    }
}
