// The web API client's missing part (WebApiServiceClient, parts .cs–.6), written from its callers: the fields and request
// helpers the parts use unqualified, the interface members whose bodies the parts hold under other names, the
// sixteen Get*Info requests of the placer and the catalogue requests of the main form (WebApiClient); then the
// request-address builder (RequestAddressing) and the small helpers the parts call as extension methods.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;
using Newtonsoft.Json;

namespace WebApiClients
{
    public partial class WebApiServiceClient : Melvemex.PlPlacer.UIClient.BL.WebApiClient
    {
        /// <summary>The product line of the last catalogue request: the one the placer's Get*Info requests are for.</summary>
        private int _productLineId;

        private static readonly string ArticleProvider = nameof(ArticleProvider);

        /// <summary>The service address, without a closing slash.</summary>
        private string ServiceAddress => _httpClient.BaseAddress.AbsoluteUri.TrimEnd('/');

        /// <summary>The host version the client was built for (the context header).</summary>
        private string HostVersion => _contextHeader;

        private string RequestLanguage => HostLanguage;

        private string ContextHeader => _contextHeader;

        /// <summary>The host language the client was built for (the second identification header).</summary>
        private string HostLanguage => _httpClient.DefaultRequestHeaders.GetValues(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67706)).First();

        private RequestAddressing.RequestUriBuilder CreateRequestUri(string path, params object[] args) => new RequestAddressing.RequestUriBuilder(path).FormatPath(args);

        private RequestAddressing.RequestUriBuilder CreateServiceRequestUri(string path, params object[] args) => CreateRequestUri(path, args);

        /// <summary>The address parts joined by slashes.</summary>
        private static string JoinUrlParts(object[] parts) => string.Join("/", parts);

        /// <summary>An absolute address for the shared GET helper, which sends no headers: the API key goes along in the query.</summary>
        private string AppendApiKey(string url) => $"{url}{(url.Contains("?") ? "&" : "?")}{OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67572)}={Uri.EscapeDataString(_apiKey)}";

        private string BuildResourceUrl(string resource, string query, string messageFormat) => $"{JoinUrlParts(new object[] { ServiceAddress, HostVersion, RequestLanguage, resource })}{query}&{Melvemex.PlPlacer.DataLayer.Localization.ExchangeResources.HttpRemoteMessageHandler_ParameterResponseFileFormat}={messageFormat}";

        private string GetDmzMainServerAddress(string resource) => JoinUrlParts(new object[] { ServiceAddress, resource });

        /// <summary>
        /// A GET on the service; a non-success status becomes an exception carrying the status code. The address,
        /// relative to the service, is joined to the service address as the selector requests join theirs: the
        /// base address has no closing slash, so resolved against it the service's path would be lost.
        /// </summary>
        private async Task<HttpResponseMessage> GetFromServiceAsync(string requestUri)
        {
            HttpResponseMessage response = await _httpClient.GetAsync(GetDmzMainServerAddress(requestUri)).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                response.Dispose();
                throw new WebServiceExceptions.UnsuccessfulResponseException(string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74722), response.StatusCode, response.ReasonPhrase), response.StatusCode);
            }
            return response;
        }

        /// <summary>A content request on a relative address; the answer becomes the placeholder type its caller returns.</summary>
        private async Task<dynamic> GetContentAsync(string relativePath)
        {
            HttpResponseMessage response = await GetFromServiceAsync(relativePath).ConfigureAwait(false);
            return new JsonAnswer(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        private Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestStylesAsync(int productLineId, string productGroupCode, string type, string diameter) => GetClosestFittingStylesAsync(productLineId, productGroupCode, type, diameter);

        private Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestStylesAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) => GetClosestHdpeCableStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut);

        /// <summary>The JSON answer of a request, deserialized into the type it is converted to.</summary>
        internal sealed class JsonAnswer : DynamicObject
        {
            private readonly string json;

            public JsonAnswer(string json)
            {
                this.json = json;
            }

            public override bool TryConvert(ConvertBinder binder, out object result)
            {
                result = JsonConvert.DeserializeObject(json, binder.Type, TextSettings.SharedSettings.GetJsonSettings());
                return true;
            }
        }

        [StructLayout(LayoutKind.Auto)]
        private partial struct ef
        {
            public int aqz;

            public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> ara;

            public int productLineId;

            public string type;

            public string diameterIn;

            public string pressureStage;

            public WebApiServiceClient arb;

            private TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> arc;
        }

        // The interface members whose bodies the parts hold under other names.
        public IList<DTOLocalizationTranslation> GetTranslations() => Task.Run(GetTranslationsAsync).GetAwaiter().GetResult();

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverFamiliesAsync(int productLineId, string type, string diameter) => FittingFamilyInstance(productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut, string pressureStage) => FittingFamilyInstanceByPressureStage(productLineId, type, diameterIn, diameterOut, pressureStage);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut) => PressureFamilyInstance(productLineId, type, diameterIn, diameterOut);

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameterIn={diameterIn}&diameterOut={diameterOut}&diameterBranch={diameterBranch}");

        // The placer's requests, for the product line of the last catalogue request.
        public Task<DTOContentPlaceholder<DTOFlowpathInfo>> GetFlowpathInfo(string type, string diameter) => FlowpathInfo(_productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlowpathBendInfo(string type, string diameterIn, string diameterOut) => GetBendFamiliesAsync(_productLineId, type, diameterIn, diameterOut);

        public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetBracketInfo(string type, string diameter) => GetBracketFamiliesAsync(_productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetCompensatorInfo(string type, string diameter, string pressureStage) => GetCompensatorFamiliesAsync(_productLineId, type, diameter, pressureStage);

        public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetAccessInfo(string type, string diameter) => GetAccessFamiliesAsync(_productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerInfo(string type, string diameterIn, string diameterOut) => GetConnectionPieceFamiliesAsync(_productLineId, type, diameterIn, diameterOut);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingInfo(string type, string diameterIn, string diameterOut) => GetCouplingFamiliesAsync(_productLineId, type, diameterIn, diameterOut);

        public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceTapInfo(string type, string diameter) => GetEndpieceTapFamiliesAsync(_productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceFlangeInfo(string type, string diameter, string pressureStage) => GetEndpieceFlangeFamiliesAsync(_productLineId, type, diameter, pressureStage);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverInfo(string type, string diameter) => FittingFamilyInstance(_productLineId, type, diameter);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeInfo(string type, string diameterIn, string diameterOut, string diameterBranch) => GetTeeFamiliesAsync(_productLineId, type, diameterIn, diameterOut, diameterBranch);

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleInfo(string type, string diameter, string diameterBranch) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{_productLineId}/types/{type}/families?diameter={diameter}&diameterBranch={diameterBranch}");

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallInfo(string type, string diameter, string specification, string pressureStage) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{_productLineId}/types/{type}/families?diameter={diameter}&specification={specification}&pressureStage={pressureStage}");

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeInfo(string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch) => GetDTeeFamiliesAsync(_productLineId, type, diameterIn, diameterOut, diameterBranch, diameterSecBranch);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeInfo(string type, string diameterIn, string diameterOut, string pressureStage) => FittingFamilyInstanceByPressureStage(_productLineId, type, diameterIn, diameterOut, pressureStage);

        public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionpieceInfo(string type, string diameterIn, string diameterOut) => PressureFamilyInstance(_productLineId, type, diameterIn, diameterOut);

        // The main form's catalogue requests (WebApiClient); each selector request remembers its product line.
        private static T Wait<T>(Func<Task<T>> request) => Task.Run(request).GetAwaiter().GetResult();

        private IDictionary<string, IEnumerable<DTOProperty>> Properties(int productLineId, Func<Task<IDictionary<string, IEnumerable<DTOProperty>>>> request)
        {
            _productLineId = productLineId;
            return Wait(request);
        }

        public IList<DTOArticleProvider> GetArticleProviders() => LoadArticleProviders();

        public IList<DTOProductLine> GetProductLines() => Wait(LoadProductLineInternalAsync);

        public IList<DTOProductLine> GetProductLinesByArticleProviderId(int articleProviderId) => Wait(() => LoadProductLineInternalAsync(articleProviderId));

        public IList<DTOProductGroup> GetProductGroupsByProductLineId(int productLineId)
        {
            _productLineId = productLineId;
            return Wait(() => GetProductTypes(productLineId));
        }

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataAccess(int productLineId, string productGroupCode, string type, string diameter) => Properties(productLineId, () => GetPropertiesAsync(productLineId, productGroupCode, type, diameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataBend(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) => Properties(productLineId, () => GetProductGroupPipeAttributesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataBracket(int productLineId, string productGroupCode, string type, string diameter) => Properties(productLineId, () => GetSecondaryPropertiesAsync(productLineId, productGroupCode, type, diameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataCompensator(int productLineId, string productGroupCode, string type, string diameterIn, string pressureStage) => Properties(productLineId, () => GetPropertiesWithPressureAsync(productLineId, productGroupCode, type, diameterIn, string.Empty, pressureStage));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataConnection(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) => Properties(productLineId, () => GetProductGroupPipeAttributesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataCoupling(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) => Properties(productLineId, () => GetProductGroupPipeAttributesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataDtee(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string branchDiameter, string secondaryDiameter) => Properties(productLineId, () => GetClosestHdpeDuctStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, branchDiameter, secondaryDiameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceCover(int productLineId, string productGroupCode, string type, string diameter) => Properties(productLineId, () => GetPropertiesAsync(productLineId, productGroupCode, type, diameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceFlange(int productLineId, string productGroupCode, string type, string diameter, string pressureStage) => Properties(productLineId, () => GetPropertiesWithPressureAsync(productLineId, productGroupCode, type, diameter, string.Empty, pressureStage));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceTap(int productLineId, string productGroupCode, string type, string diameter) => Properties(productLineId, () => GetPropertiesAsync(productLineId, productGroupCode, type, diameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataFlange(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string pressureStage) => Properties(productLineId, () => GetPropertiesWithPressureAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, pressureStage));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataFlowpath(int productLineId, string productGroupCode, string type, string diameter) => Properties(productLineId, () => GetPropertiesAsync(productLineId, productGroupCode, type, diameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataReducer(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut) => Properties(productLineId, () => GetProductGroupPipeAttributesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataSaddle(int productLineId, string productGroupCode, string type, string diameter, string branchDiameter) => Properties(productLineId, () => GetProductGroupTeeAttributesAsync(productLineId, productGroupCode, type, diameter, branchDiameter));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataTee(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string branchDiameter) => Properties(productLineId, () => GetClosestHdpeDuctStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, branchDiameter, string.Empty));

        public IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataValveBall(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage) => Properties(productLineId, () => GetPropertiesWithPressureAsync(productLineId, productGroupCode, type, diameter, specification, pressureStage));
    }

    /// <summary>The helpers the client's parts call as extension methods.</summary>
    internal static class WebApiClientExtensions
    {
        public static string ConvertToJSON(this IDictionary<string, string> values) => JsonConvert.SerializeObject(values);

        public static List<string> ToDTOList(this IList<string> values) => values.ToList();

        /// <summary>A failure without a response: an unknown error is reported as a bad gateway, a timeout as a gateway timeout.</summary>
        public static HttpStatusCode ToHttpStatusCode(this WebExceptionStatus status) => status == WebExceptionStatus.Timeout ? HttpStatusCode.GatewayTimeout : HttpStatusCode.BadGateway;
    }

    namespace PEEDIMHPELMEBHGFJKAJAOGMFJBKANIAIFE
    {
    }
}

namespace RequestAddressing
{
    /// <summary>
    /// A request address relative to the service address (web API client, node-solver client): the path is a
    /// format filled with the path values, and the query pairs are appended escaped, in the order they were added.
    /// </summary>
    public class RequestUriBuilder
    {
        private readonly List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();

        private string path;

        public RequestUriBuilder(string path)
        {
            this.path = path;
        }

        public RequestUriBuilder FormatPath(params object[] args)
        {
            path = string.Format(CultureInfo.InvariantCulture, path, args);
            return this;
        }

        public RequestUriBuilder AppendQuery(string name, string value)
        {
            query.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }

        public override string ToString() => query.Count == 0 ? path : path + (path.Contains("?") ? "&" : "?") + string.Join("&", query.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty)));
    }
}

namespace Melvemex.PlPlacer.TransferLayer
{
    /// <summary>The dimension values of a closest-style request, sent as name/value pairs.</summary>
    public class DTOValueLayerAssignment
    {
        public string Type { get; set; }

        public string DiameterIn { get; set; }

        public string DiameterOut { get; set; }

        public string DiameterBranch { get; set; }

        public string DiameterSecBranch { get; set; }

        public string Pressure { get; set; }

        public IDictionary<string, string> ToDictionary(int productLineId, string productGroupCode) => new Dictionary<string, string>
        {
            { nameof(productLineId), productLineId.ToString(CultureInfo.InvariantCulture) },
            { nameof(productGroupCode), productGroupCode ?? string.Empty },
            { nameof(Type), Type ?? string.Empty },
            { nameof(DiameterIn), DiameterIn ?? string.Empty },
            { nameof(DiameterOut), DiameterOut ?? string.Empty },
            { nameof(DiameterBranch), DiameterBranch ?? string.Empty },
            { nameof(DiameterSecBranch), DiameterSecBranch ?? string.Empty },
            { nameof(Pressure), Pressure ?? string.Empty }
        };
    }
}

namespace CommonHelpers
{
    /// <summary>The request values' escaping: every value of a request address goes through it.</summary>
    public static class UrlValueEscaper
    {
        public static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);
    }

    /// <summary>Length conversion from Revit's internal feet to millimetres (the node solver's presenter).</summary>
    public static class LengthConverter
    {
        public static double FeetToMillimetres(double feet) => Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.FeetToMM(feet);
    }
}

namespace NBKKNFFOGGBBLDKLEAPGPEEBBGIOKDBIEIAJ
{
}

namespace Melvemex.ContentVerifier.BL
{
}

namespace Melvemex.ContentVerifier.TL.Diameters
{
}
