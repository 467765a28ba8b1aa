using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Melvemex.Logger;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer.Common;

namespace Melvemex.PlPlacer.Client.Placement
{
    /// <summary>
    /// The transport of the placement client. Requests go to the web service address of the add-in's
    /// key/value settings (PLIP2010Address, the key the web API client's settings read); the request
    /// addresses are templates kept in the same settings under the names the client uses for them.
    /// Selector and property data come by GET, family content by a multipart POST; answers are JSON.
    /// </summary>
    public abstract class PlacementClientBase : IDisposable
    {
        private const string ServiceAddressKey = "PLIP2010Address";

        private readonly HttpClient _httpClient;

        protected PlacementClientBase() : this(new HttpClientHandler())
        {
        }

        protected PlacementClientBase(HttpMessageHandler handler)
        {
            _httpClient = new HttpClient(handler) { BaseAddress = new Uri(KeyValueSettings.GetInstance()[ServiceAddressKey]) };
        }

        public void Dispose() => _httpClient.Dispose();

        /// <summary>The request address templates, read from the add-in's key/value settings under their own names.</summary>
        protected static class Resources
        {
            public static string myServerAddress_GetSimpleLoadingProductSelectorEntries => Address(nameof(myServerAddress_GetSimpleLoadingProductSelectorEntries));
            public static string myServerAddress_GetSimpleRedPlusProductSelectorEntries => Address(nameof(myServerAddress_GetSimpleRedPlusProductSelectorEntries));
            public static string myServerAddress_GetSimpleLoadingFamilyContent => Address(nameof(myServerAddress_GetSimpleLoadingFamilyContent));
            public static string myServerAddress_GetSimpleLoadingFamilyPlacementProperties => Address(nameof(myServerAddress_GetSimpleLoadingFamilyPlacementProperties));
            public static string XMP_getSimpleLoadingProductSelectorEntries => Address(nameof(XMP_getSimpleLoadingProductSelectorEntries));
            public static string XMP_getSimpleRedPlusProductSelectorEntries => Address(nameof(XMP_getSimpleRedPlusProductSelectorEntries));
            public static string XMP_getSimpleLoadingFamilyContentAddress => Address(nameof(XMP_getSimpleLoadingFamilyContentAddress));
            public static string XMP_getSimpleLoadingFamilyPlacementProperties => Address(nameof(XMP_getSimpleLoadingFamilyPlacementProperties));

            private static string Address(string name) => KeyValueSettings.GetInstance()[name];
        }

        /// <summary>A content request: the address it is posted to and its form fields.</summary>
        protected sealed class MultiPartRequestParameters
        {
            public string RelativeAddress { get; set; }

            public IDictionary<string, string> Fields { get; set; }
        }

        /// <summary>
        /// GETs the group's data: the address template takes the product line and group code, the
        /// filters follow as query values; the formatted request address is what the log shows.
        /// </summary>
        protected async Task<IDictionary<string, IEnumerable<DTOProperty>>> _getFamilyDataFromServer(string address, int productLineId, string productGroupCode, IDictionary<string, string> parameters, string relativeUrl)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, relativeUrl);
            var query = HttpUtility.ParseQueryString(string.Empty);
            foreach (var parameter in parameters)
            {
                query[parameter.Key] = parameter.Value;
            }

            return await GetAsync<IDictionary<string, IEnumerable<DTOProperty>>>(string.Format(address, productLineId, productGroupCode) + "?" + query);
        }

        protected MultiPartRequestParameters _createMultiPartRequestParameters(string contentName, int productLineId, string type, string value1, string value2, string value3, string value4, string relativeAddress)
        {
            return new MultiPartRequestParameters
            {
                RelativeAddress = relativeAddress,
                Fields = Common.ContentRequest.Fields(contentName, productLineId, type, value1, value2, value3, value4)
            };
        }

        protected async Task<T> _getTypeBasedMultiPartFamilyContent<T>(MultiPartRequestParameters parameters)
        {
            using (var content = new MultipartFormDataContent())
            {
                foreach (var field in parameters.Fields.Where(item => item.Value != null))
                {
                    content.Add(new StringContent(field.Value), field.Key);
                }

                using (var response = await _httpClient.PostAsync(parameters.RelativeAddress, content).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }
            }
        }

        private async Task<T> GetAsync<T>(string requestUri)
        {
            using (var response = await _httpClient.GetAsync(requestUri).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
