using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebApiClients.PEEDIMHPELMEBHGFJKAJAOGMFJBKANIAIFE;
using Melvemex.Logger;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
    public partial class WebApiServiceClient: IWebApiServiceClient, IDisposable
    {
        public async Task<IList<DTOProductGroup>> GetProductTypes(int articleProviderId)
        {
            // Each request logs a start entry under this type's namespace before the URI is built.
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(this.GetType().Namespace, LogMessages.START_EXECUTING, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78754), articleProviderId));
            RequestAddressing.RequestUriBuilder uri = CreateRequestUri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78874), articleProviderId);
            return await this.RequestAsync<IList<DTOProductGroup>>(uri);
        }

        public async Task<IList<DTOProductLine>> GetProductLinesForSavings()
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(this.GetType().Namespace, LogMessages.START_EXECUTING, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(78936));
            // This overload takes no provider id and builds its URI from instance state through a
            // different builder than the id-based overload.
            RequestAddressing.RequestUriBuilder uri = CreateServiceRequestUri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79006), this.HostLanguage);
            return await this.RequestAsync<IList<DTOProductLine>>(uri);
        }

        public async Task<IList<DTOProductLine>> GetProductLinesForSavings(int articleProviderId)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(this.GetType().Namespace, LogMessages.START_EXECUTING, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79042), articleProviderId));
            RequestAddressing.RequestUriBuilder uri = CreateRequestUri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79174), articleProviderId);
            return await this.RequestAsync<IList<DTOProductLine>>(uri);
        }

        /// <summary>
        /// Shared body of the pipe and tee lookups. The caller supplies the route, the preformatted
        /// log text and the extra name/value pairs. The answer maps a string key to its properties.
        /// </summary>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetProductGroupAttributesAsync(string url, int productLineId, string productGroupCode, IDictionary<string, string> nameAndValueDictionary, string messageFormat)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(this.GetType().Namespace, LogMessages.START_EXECUTING, messageFormat);

            // The product group code is passed through a conversion before it becomes part of the
            // URI, rather than being inserted as given.
            RequestAddressing.RequestUriBuilder uri = CreateRequestUri(url, productLineId, CommonHelpers.UrlValueEscaper.Escape(productGroupCode));
            // Each extra query pair is added after the path is built from the line id and group
            // code. Keys come from a Dictionary, so a name can appear only once per request.
            foreach (var nameAndValue in nameAndValueDictionary)
                uri.AppendQuery(nameAndValue.Key, nameAndValue.Value);

            return await this.RequestAsync<IDictionary<string, IEnumerable<DTOProperty>>>(uri);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetProductGroupPipeAttributesAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
        {
            // The message is formatted before the request so the log entry carries all five
            // inputs.
            string message = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79242), productLineId, productGroupCode, type, diameterIn, diameterOut);
            // The first key is the same one the tee lookup uses for type. The two diameter keys
            // differ from the tee ones, so the two lookups send different parameter names.
            var nameAndValue = new Dictionary<string, string>()
            {
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12048), type },
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(75180), diameterIn },
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(75204), diameterOut }
            };
            return await GetProductGroupAttributesAsync(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79492), productLineId, productGroupCode, nameAndValue, message);
        }

        /// <summary>
        /// Every public request funnels through here: the URI is turned into a string, fetched, and
        /// the whole body is read as text before being deserialized into T with the shared
        /// serializer settings. The response status is not inspected here, so an error body reaches
        /// the deserializer like any other.
        /// </summary>
        private async Task<T> RequestAsync<T>(RequestAddressing.RequestUriBuilder uri)
        {
            var response = await this.GetFromServiceAsync(uri.ToString()).ConfigureAwait(false);
            // This await has no ConfigureAwait(false), unlike the fetch above, so the continuation
            // after reading may resume on the captured context.
            var result = await response.Content.ReadAsStringAsync();
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(result, TextSettings.SharedSettings.GetJsonSettings());
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetProductGroupTeeAttributesAsync(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch)
        {
            string message = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79614), productLineId, productGroupCode, type, diameter, diameterBranch);
            // This shares the type key with the pipe lookup and uses its own keys for the main and
            // branch diameters.
            var nameAndValue = new Dictionary<string, string>()
            {
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12048), type },
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74458), diameter },
                { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(77126), diameterBranch }
            };
            return await GetProductGroupAttributesAsync(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(79834), productLineId, productGroupCode, nameAndValue, message);
        }
    }
}
