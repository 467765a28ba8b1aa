using Melvemex.Logger;
using Melvemex.PlPlacer.TransferLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Web;

namespace WebApiClients
{
    public partial class WebApiServiceClient : IWebApiServiceClient, IDisposable
    {
        /// <summary>
        /// Asks for the properties of one product line by type and diameter. The same values go
        /// both into the formatted text and into the argument dictionary handed to the shared
        /// helper.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetPropertiesAsync(int productLineId, string productGroupCode, string type, string diameter)
        {
            string text = string.Format(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77312L), productLineId, type, diameter);
            // The key from 12048L is reused for the type in all three property requests, so they
            // stay consistent.
            Dictionary<string, string> arg = new Dictionary<string, string>
            {
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12048L), type },
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74458L), diameter }
            };
            return await GetProductGroupAttributesAsync(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77606L), productLineId, productGroupCode, arg, text);
        }

        /// <summary>
        /// Sends the families already in use to the service and returns the file it produces.
        /// Returns null when the service answers 404, via the download path.
        /// </summary>
        public async Task<WebApiResponse> GetFamiliesFileAsync(IList<string> oExistingFamilies, string strEmcsModule)
        {
            // The list is passed to string.Format directly, so the log shows the collection's type
            // name rather than its items.
            global::CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(base.GetType().Namespace, LogMessages.START_EXECUTING, string.Format(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77736L), oExistingFamilies, strEmcsModule));
            // The list is serialized to JSON before it goes into the address, so the service
            // receives the whole collection as a single value.
            string strJsonData = Newtonsoft.Json.JsonConvert.SerializeObject(oExistingFamilies);
            RequestAddressing.RequestUriBuilder uri = CreateRequestUri(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77872L), new object[]
            {
                ContextHeader,
                strEmcsModule,
                CommonHelpers.UrlValueEscaper.Escape(strJsonData),
                strEmcsModule
            });
            return await DownloadFileAsync(uri);
        }

        /// <summary>
        /// Same as GetPropertiesAsync, but also sends the inlet diameter, outlet diameter and
        /// pressure, each under its own key.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetPropertiesWithPressureAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string pressure)
        {
            string text = string.Format(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77998L), new object[] { productLineId, type, diameterIn, diameterOut, pressure });
            Dictionary<string, string> arg = new Dictionary<string, string>
            {
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12048L), type },
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(75180L), diameterIn },
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(75204L), diameterOut },
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(75884L), pressure }
            };
            return await GetProductGroupAttributesAsync(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78230L), productLineId, productGroupCode, arg, text);
        }

        /// <summary>
        /// Matches GetPropertiesAsync in its arguments and differs only in the strings passed at
        /// 78350L and 78520L.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetSecondaryPropertiesAsync(int productLineId, string productGroupCode, string type, string diameter)
        {
            string text = string.Format(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78350L), productLineId, type, diameter);
            Dictionary<string, string> arg = new Dictionary<string, string>
            {
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12048L), type },
                { global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74458L), diameter }
            };
            return await GetProductGroupAttributesAsync(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78520L), productLineId, productGroupCode, arg, text);
        }

        /// <summary>
        /// Loads the translation texts. The address is built from a single member value, and the
        /// JSON answer is deserialized into a list.
        /// </summary>
        public async Task<IList<DTOLocalizationTranslation>> GetTranslationsAsync()
        {
            global::CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(base.GetType().Namespace, LogMessages.START_EXECUTING, global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78644L));
            RequestAddressing.RequestUriBuilder uri = CreateServiceRequestUri(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78716L), new object[]
            {
                HostLanguage
            });
            return await RequestAsync<IList<DTOLocalizationTranslation>>(uri);
        }

        /// <summary>
        /// Downloads a file and pairs its content stream with the name from the Content-Disposition
        /// header. Returns null only for a 404, whether it arrives as a non-success status or as an
        /// HttpException; every other failure propagates.
        /// </summary>
        public async Task<WebApiResponse> DownloadFileAsync(RequestAddressing.RequestUriBuilder uri)
        {
            HttpResponseMessage response = null;
            WebApiResponse result2;
            try
            {
                response = await GetFromServiceAsync(uri.ToString()).ConfigureAwait(false);
                // The comparison with false is deliberate. A null response leaves the expression
                // null rather than false, so no status exception is thrown here.
                if (response?.IsSuccessStatusCode == false)
                {
                    // The status code travels with the exception so that the catch below can pick
                    // out NotFound and turn it into a null result.
                    throw new global::WebServiceExceptions.UnsuccessfulResponseException(string.Format(global::MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74722L), response.StatusCode, response.ReasonPhrase), response.StatusCode);
                }

                Stream stream = await response.Content.ReadAsStreamAsync();
                // This assumes the service always sends a Content-Disposition header. Without one,
                // ContentDisposition is null and the resulting NullReferenceException is not
                // caught here.
                string fileName = response.Content.Headers.ContentDisposition.FileName;
                result2 = new WebApiResponse(stream, fileName);
            }
            catch (global::WebServiceExceptions.UnsuccessfulResponseException ex)
            {
                // The response is disposed only on the failure paths. On success it stays open,
                // because the returned object holds its content stream.
                response?.Dispose();
                if (ex.GetStatusCode() == HttpStatusCode.NotFound)
                {
                    return null;
                }
                // Rethrowing with a bare throw keeps the original stack trace for callers.
                throw;
            }
            catch (HttpException ex2)
            {
                response?.Dispose();
                if (ex2.GetHttpCode() == 404)
                {
                    return null;
                }
                throw;
            }
            return result2;
        }
    }
}
