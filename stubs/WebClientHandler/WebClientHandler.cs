// Plain stand-in for the vendor's web client handler the transfer-object selectors send their
// queries through (WebClientHandler; not in the tree, no package serves it). Only the members the
// selectors call: one factory a query and the GET that reads the JSON answer. A query's address
// template is read from the add-in's key/value settings under the factory's name and formatted with
// the query's values; the server is the web service address of the same settings (PLIP2010Address).
// Compiled into the add-in.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using PlPlacer.Common;

namespace Melvemex.PlPlacer.TransferLayer.WebServices
{
    public class WebClientHandler
    {
        private const string ServiceAddressKey = "PLIP2010Address";

        private static readonly HttpClient httpClient = new HttpClient();

        private readonly Uri requestUri;

        private readonly string requestMethodIdentification;

        private WebClientHandler(string queryName, string requestMethodIdentification, params object[] values)
        {
            KeyValueSettings settings = KeyValueSettings.GetInstance();
            this.requestUri = new Uri(new Uri(settings[ServiceAddressKey]), string.Format(settings[queryName], values));
            this.requestMethodIdentification = requestMethodIdentification;
        }

        public static WebClientHandler CreateForGetByDiameter(int productLineId, string productGroupCode, string type, string diameter, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetByDiameter), requestMethodIdentification, productLineId, productGroupCode, type, diameter);

        /// <summary>The reduction query (inlet, outlet and branch diameter) under the key CreateForGetByDiameterReduction.</summary>
        public static WebClientHandler CreateForGetByDiameter(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetByDiameter) + "Reduction", requestMethodIdentification, productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch);

        public static WebClientHandler CreateForGetFittingTurnByDiameter(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetFittingTurnByDiameter), requestMethodIdentification, productLineId, productGroupCode, type, diameter, diameterBranch);

        public static WebClientHandler CreateForGetFittingPushByDiameter(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetFittingPushByDiameter), requestMethodIdentification, productLineId, productGroupCode, type, diameterIn, diameterOut);

        public static WebClientHandler CreateForGetByDiameterForPressure(int productLineId, string productGroupCode, string type, string diameter, string pressure, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetByDiameterForPressure), requestMethodIdentification, productLineId, productGroupCode, type, diameter, pressure);

        public static WebClientHandler CreateForGetByPressure(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetByPressure), requestMethodIdentification, productLineId, productGroupCode, type, specification, diameter, pressureStage);

        public static WebClientHandler CreateForGetFamilyContentForPressure(int productLineId, string type, string diameter, string filter1, string filter2, string filter3, string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetFamilyContentForPressure), requestMethodIdentification, productLineId, type, diameter, filter1, filter2, filter3);

        public static WebClientHandler CreateForGetProductLines(string requestMethodIdentification) =>
            new WebClientHandler(nameof(CreateForGetProductLines), requestMethodIdentification);

        public Task<IDictionary<string, IEnumerable<T>>> RequestGetDictionaryAsync<T>() => RequestAsync<IDictionary<string, IEnumerable<T>>>();

        public Task<T> RequestGetContentPlaceholderAsync<T>() => RequestAsync<T>();

        private async Task<T> RequestAsync<T>()
        {
            Melvemex.Core.Runtime.Log.Debug(nameof(WebClientHandler), requestMethodIdentification);
            using (HttpResponseMessage response = await httpClient.GetAsync(requestUri).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
