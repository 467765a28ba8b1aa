using Melvemex.NodeSolver.TransferLayer.DTO;
using Newtonsoft.Json;
using Melvemex.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NodeSolverService
{
    public class NodeSolverServiceClient : INodeSolverServiceClient, IDisposable
    {
        readonly HttpClient httpClient;
        readonly string accountKey;
        readonly string accountName;

        public NodeSolverServiceClient(
            string baseAddress,
            string productName,
            string productVersion,
            string accountKey,
            string accountName,
            string licenseKey,
            DelegatingHandler messageHandler
        )
        {
            if (String.IsNullOrWhiteSpace(baseAddress)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67470));
            if (String.IsNullOrWhiteSpace(productName)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(362582));
            if (String.IsNullOrWhiteSpace(productVersion)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(362604));
            if (String.IsNullOrWhiteSpace(accountKey)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9632));
            if (String.IsNullOrWhiteSpace(accountName)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(360550));
            if (String.IsNullOrWhiteSpace(licenseKey)) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363328));

            // Decompression is always set on this handler, but it only takes part when a non-null
            // messageHandler chain ends without an inner handler; with a null messageHandler the
            // plain HttpClientHandler is used instead.
            WebRequestHandler h = new WebRequestHandler()
            {
                AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore)
            };
            // This replaces the NoCacheNoStore policy from the initializer, so requests sent
            // through this handler use the default cache level.
            h.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Default);

            var handler = new HttpClientHandler();

            if (messageHandler != null)
            {
                DelegatingHandler prev = messageHandler;
                // Walk to the last DelegatingHandler in the caller's chain; the walk stops early
                // if an inner handler exists that is not a DelegatingHandler.
                while (prev.InnerHandler != null && prev.InnerHandler is DelegatingHandler)
                    prev = (DelegatingHandler)prev.InnerHandler;

                // Attach the handler only when the chain ends open; a chain that already ends in a
                // non-delegating handler keeps it and the handler built above goes unused.
                if (prev.InnerHandler == null)
                    prev.InnerHandler = h;

                httpClient = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(baseAddress),
                };
            }
            else
            {
                httpClient = new HttpClient(handler)
                {
                    BaseAddress = new Uri(baseAddress),
                };
            }

            this.accountKey = accountKey;
            this.accountName = accountName;

            httpClient.DefaultRequestHeaders.UserAgent.Add(
                new ProductInfoHeaderValue(new ProductHeaderValue(productName, productVersion))
            );
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67604)));


            httpClient.DefaultRequestHeaders.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363350), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(23076));
            httpClient.DefaultRequestHeaders.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251736), licenseKey);
            httpClient.DefaultRequestHeaders.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7936), this.accountName);
            httpClient.DefaultRequestHeaders.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7916), this.accountKey);

            // This assigns Newtonsoft's process-wide default settings, so every JsonConvert call
            // in the add-in is affected, not only those in this class, and each new instance
            // assigns them again.
            JsonConvert.DefaultSettings = BrarivoPlPlacer.Serialization.JsonSettingsProvider.GetSettings;
        }

        public void Dispose()
        {

            httpClient.Dispose();
        }//public void Dispose()

        public void SubmitChosenSolution(Tuple<DTONodeDefinition, DTOVirtualNodeSolution> mappedChosenSolution)
        {

            if (mappedChosenSolution == null) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(362678));
            // The call runs on a pool thread and blocks until the post finishes, so the await
            // inside never tries to resume on the caller's context. Failures arrive wrapped in an
            // AggregateException because of Wait.
            Task.Run(() => WriteResultAsync(mappedChosenSolution)).Wait();
        }

        public List<Tuple<DTONode, DTOVirtualNodeSolution>> Run(IList<DTONode> lstDtoNode)
        {

            // An empty list is rejected with the same exception type as a null one, so the service
            // is never called with nothing to solve.
            if (lstDtoNode == null || lstDtoNode.Count == 0) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363400));
            // GetResult blocks like Wait but rethrows the original exception rather than an
            // AggregateException, so the two public entry points report errors differently. A List
            // argument is passed through as is; any other IList is copied first.
            return Task.Run(() => WriteQueueAsync((lstDtoNode as List<DTONode>) ?? lstDtoNode.ToList())).GetAwaiter().GetResult();
        }

        public async Task<HttpResponseMessage> PostCheckedAsync(String requestUri, HttpContent content)
        {
            HttpResponseMessage resp = null;

            try
            {
                resp = await httpClient.PostAsync(requestUri, content);

                // A non-success status becomes an exception carrying the status code, so callers
                // only ever receive success responses. A null response passes through unchanged.
                if (resp?.IsSuccessStatusCode == false)
                    throw new WebServiceExceptions.UnsuccessfulResponseException(
                        string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363546), resp.StatusCode, resp.ReasonPhrase),
                        resp.StatusCode
                    );

                // The caller owns the returned response and must dispose it.
                return resp;
            }//try
            catch (HttpException ex)
            {
                // Only HttpException is caught here; the response is disposed and the base address
                // and request URI are attached to the exception data before it is rethrown
                // unchanged. Other exception types propagate without this data and without
                // disposing the response.
                resp?.Dispose();
                ex.Data.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74846), httpClient.BaseAddress);
                ex.Data.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(74884), requestUri);
                throw;
            }
        }//public async Task<HttpResponseMessage> PostCheckedAsync(String requestUri, HttpContent content)

        /// <summary>
        /// The account key and account name are added to every URI after the path arguments, in
        /// addition to being sent as default headers.
        /// </summary>
        private RequestAddressing.RequestUriBuilder BuildUri(String path, params object[] args)
        {
            var builder = new RequestAddressing.RequestUriBuilder(path);
            builder
                .FormatPath(args)
                .AppendQuery(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67736), accountKey)
                .AppendQuery(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67748), accountName);
            return builder;
        }

        async Task WriteResultAsync(Tuple<DTONodeDefinition, DTOVirtualNodeSolution> mappedChosenSolution)
        {
            await PostCheckedAsync(BuildUri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363668)).ToString(), new StringContent(JsonConvert.SerializeObject(mappedChosenSolution), Encoding.UTF8, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67604))).ConfigureAwait(false);
        }

        async Task<List<Tuple<DTONode, DTOVirtualNodeSolution>>> WriteQueueAsync(List<DTONode> lstDtoNode)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(this.GetType().Namespace, Melvemex.Logger.LogMessages.START_EXECUTING, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363718), lstDtoNode.Count));
            var resp = await PostCheckedAsync(BuildUri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363822)).ToString(), new StringContent(JsonConvert.SerializeObject(lstDtoNode), Encoding.UTF8, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67604))).ConfigureAwait(false);
            // This await has no ConfigureAwait(false), unlike the post above, and the response is
            // never disposed after its body has been read.
            string responseResult = await resp.Content.ReadAsStringAsync();
            // A body that deserializes to null gives a null result rather than an empty list.
            return JsonConvert.DeserializeObject<List<Tuple<DTONode, DTOVirtualNodeSolution>>>(responseResult);
        }

    }
}
