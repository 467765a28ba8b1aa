using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Common;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer.Common;
using CPLMessageBroker = Melvemex.Core.Runtime.Log;
using PPMTwebException = ClientApi.Exceptions.HttpStatusException;
using WebResources = Melvemex.PlPlacer.Resources.Localization.LocalesResources;

namespace Melvemex.PlPlacer.JSONHandler
{
    /// <summary>
    /// The transport of the JSON handler. Requests are POSTed to the web service address of the
    /// add-in's key/value settings (PLIP2010Address, the key the web API client's settings read);
    /// the request addresses are templates kept in the same settings under the names the handler
    /// uses for them. Answers are JSON; a failed status throws PPMTwebException.
    /// </summary>
    public partial class PPJSONHandler : IDisposable
    {
        private const string ServiceAddressKey = "PLIP2010Address";

        public PPJSONHandler() : this(new HttpClientHandler())
        {
        }

        public PPJSONHandler(HttpMessageHandler handler)
        {
            HttpClient = new HttpClient(handler)
            {
                BaseAddress = new Uri(KeyValueSettings.GetInstance()[ServiceAddressKey]),
                Timeout = Settings.Timeout()
            };
        }

        internal HttpClient HttpClient { get; }

        public void Dispose() => HttpClient.Dispose();

        internal static class Settings
        {
            /// <summary>How long a request may take (HttpClient's own default).</summary>
            public static TimeSpan Timeout() => TimeSpan.FromSeconds(100);
        }

        /// <summary>A request to the address with no form data.</summary>
        private static HttpRequestMessage CreateRequest(string address)
        {
            return new HttpRequestMessage(HttpMethod.Post, address);
        }

        /// <summary>A content request: the relative address carries the values, the form fields repeat them.</summary>
        private static HttpRequestMessage CreateContentRequest(string contentName, int productLineId, string type, string value1, string value2, string value3, string value4, string relativeUri)
        {
            var fields = ContentRequest.Fields(contentName, productLineId, type, value1, value2, value3, value4);
            return new HttpRequestMessage(HttpMethod.Post, relativeUri) { Content = new FormUrlEncodedContent(fields) };
        }

        private async Task<T> HandlePostAsync<T>(HttpRequestMessage request)
        {
            using (request)
            using (HttpResponseMessage response = await HttpClient.SendAsync(request).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new PPMTwebException(string.Format(WebResources.HttpExceptionMessage, response.StatusCode, response.ReasonPhrase), response.StatusCode);
                }

                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>The group's data: the address template takes the product line and group code, the filters go as form fields.</summary>
        private Task<IDictionary<string, IEnumerable<DTOProperty>>> HandlePostAsync(string address, int productLineId, string productGroupCode, IDictionary<string, string> parameters, string messageInfo)
        {
            CPLMessageBroker.Debug(GetType().Namespace, messageInfo);
            var request = CreateRequest(string.Format(address, productLineId, productGroupCode));
            request.Content = new FormUrlEncodedContent(parameters);
            return HandlePostAsync<IDictionary<string, IEnumerable<DTOProperty>>>(request);
        }
    }

    /// <summary>The content requests' address templates (from the add-in's settings) and content names.</summary>
    public static class ArticleNumberProvider
    {
        public static string TypeBasedFamiliyUriTemplate => KeyValueSettings.GetInstance()[nameof(TypeBasedFamiliyUriTemplate)];

        public static string FittingFamiliyInstanceUriTemplate => KeyValueSettings.GetInstance()[nameof(FittingFamiliyInstanceUriTemplate)];

        public const string TypeBasedFamiliyContentName = nameof(TLOTypeBasedFamilyContent);

        public const string FittingFamilyInstanceContentName = nameof(TLOFittingFamilyInstanceContent);
    }

    /// <summary>The handler's request addresses, from the add-in's settings under their own names.</summary>
    public static class PPJSONHandlerConstants
    {
        public static string PostServerConfigurationVariants => KeyValueSettings.GetInstance()[nameof(PostServerConfigurationVariants)];

        public static string PostServerFittingInstanceVariants => KeyValueSettings.GetInstance()[nameof(PostServerFittingInstanceVariants)];

        public static string PostServerArticleProviders => KeyValueSettings.GetInstance()[nameof(PostServerArticleProviders)];
    }
}
