using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Melvemex.Logger;
using Melvemex.PlPlacer.DataLayer.Localization;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
    /// <summary>
    /// Provides access to the Placer database.
    /// </summary>
    public partial class WebApiServiceClient : IWebApiServiceClient, IDisposable
    {
        /// <summary>
        /// Returns the closest styles to the incomming dimensions.
        /// </summary>
        /// <param name="productLineId">The product lines id.</param>
        /// <param name="productGroupCode">The product groups code.</param>
        /// <param name="type">The type.</param>
        /// <param name="diameter">The diameter.</param>
        /// <returns>Our fitting layer key value pairs.</returns>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestFittingStylesAsync(int productLineId, string productGroupCode, string type, string diameter)
        {
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment();
            value.Type = type;
            value.DiameterIn = diameter;
            // Only Type and DiameterIn are set here. The other dimension fields keep their
            // defaults in the dictionary sent to the service.
            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);

            // This style family uses its own endpoint constant. The cable, duct, pipe, cylinder
            // and cassette lookups each use a different one.
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.GGMOBHAEHHNLGMLLBIPKECEOOEBJDBKNE.MCFGFACDNKEIAAAKKEJEOJJFACGILFJDNFG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        /// <summary>
        /// Generates the uri for the incomming data.
        /// </summary>
        /// <param name="requestUri">The url to the service, which has been addressed.</param>
        /// <param name="messageFormat">The message which is written to the log.</param>
        /// <returns>The generated uri.</returns>
        private RequestAddressing.RequestUriBuilder BuildRequestUri(string requestUri, int productLineId, string productGroupCode, string firstValue, string secondValue, string thirdValue, string fourthValue, string messageFormat)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, messageFormat);

            // The values are handed over as a positional array, so the order of the entries
            // decides where each value lands in the built uri. Every string value goes through the
            // same helper before use.
            List<object> parameter = new List<object>
            {
                ContextHeader,
                productLineId,
                CommonHelpers.UrlValueEscaper.Escape(productGroupCode),
                CommonHelpers.UrlValueEscaper.Escape(firstValue),
                CommonHelpers.UrlValueEscaper.Escape(secondValue),
                CommonHelpers.UrlValueEscaper.Escape(thirdValue),
                CommonHelpers.UrlValueEscaper.Escape(fourthValue)
            };
            return CreateRequestUri(requestUri, parameter.ToArray());
        }

        /// <summary>
        /// Returns the layer key value pairs for the incomming data.
        /// </summary>
        /// <param name="url">The url to the service, which has been addressed.</param>
        /// <param name="productLineId">The product lines id.</param>
        /// <param name="productGroupCode">The product groups code.</param>
        /// <param name="nameAndValueDictionary">The layer names and their values.</param>
        /// <param name="messageFormat">The format of the returned message. (JSON)</param>
        /// <returns>Our layer key value pairs.</returns>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestStylesInternalAsync(string url, int productLineId, string productGroupCode, IDictionary<string, string> nameAndValueDictionary, string messageFormat)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, messageFormat);

            // The order of the entries is significant, as in BuildRequestUri. The layer name/value
            // dictionary is sent as JSON, together with the current localization code and the
            // requested message format.
            List<object> parameter = new List<object>
            {
                ContextHeader,
                productLineId,
                nameAndValueDictionary.ConvertToJSON(),
                CommonHelpers.UrlValueEscaper.Escape(productGroupCode),
                CommonHelpers.UrlValueEscaper.Escape(Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("LocalizationCode")),
                CommonHelpers.UrlValueEscaper.Escape(messageFormat)
            };
            // The built uri object is turned into a string before it is sent.
            HttpResponseMessage responseMessage = await SendGetRequestAsync(CreateRequestUri(url, parameter.ToArray()).ToString());

            // The response is read as JSON: a map from layer name to its properties. If the body
            // is not such a map, deserialization throws and the exception goes to the caller.
            return new JavaScriptSerializer().Deserialize<IDictionary<string, IEnumerable<DTOProperty>>>(await responseMessage.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Sends a http get request to the incomming url.
        /// </summary>
        /// <param name="requestUri">The url to the service, which has been addressed.</param>
        /// <returns>The response message.</returns>
        private async Task<HttpResponseMessage> SendGetRequestAsync(string requestUri)
        {
            // All GET requests of this class pass through here, so they all use the shared static
            // timeout of HttpMethods.
            return await ALDLExchangeSystem.Utils.HttpMethods.GetAsync(requestUri);
        }

        /// <summary>
        /// Loads all article provider.
        /// </summary>
        /// <returns>A list of article provider.</returns>
        private async Task<IList<DTOArticleProvider>> LoadArticleProviderInternalAsync()
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            List<object> parameter = new List<object>
            {
                ServiceAddress,
                HostVersion,
                RequestLanguage,
                LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.GGMOBHAEHHNLGMLLBIPKECEOOEBJDBKNE.DDOFNJAKGIDBBFEFFBIBCGHEIFNGBGAKGFBK,
                LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.GGMOBHAEHHNLGMLLBIPKECEOOEBJDBKNE.EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP
            };
            // Setting the timeout a litte longer here, so we do not get our client timed out!
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout + 5;
            // The timeout is the shared static StopWatchTimeout. It is raised only around this
            // call (default plus 5) and set back right after, so later requests use the default
            // again.
            HttpResponseMessage responseMessage = await SendGetRequestAsync(AppendApiKey(JoinUrlParts(parameter.ToArray())));

            // Reset the timeout to default
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;
            // In order not to break compatibility, we use here the whole response message (so we are able to access the status code)
            // but we pass the content to the BusinessLayer. -- So if a service change is necessary BusinessLayer is not affeced!
            return new JavaScriptSerializer().Deserialize<IList<DTOArticleProvider>>(await responseMessage.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Loads all the product groups that belong to the article provider.
        /// </summary>
        /// <param name="articleProviderId">The article provider of the products.</param>
        /// <returns>A list of product groups.</returns>
        private async Task<IList<DTOProductGroup>> LoadProductGroupInternalAsync(int articleProviderId)
        {
            // StopWatchTimeout is static and shared by all requests. It must be set before the
            // send and reset after it, or every later request keeps the large value.
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            List<object> parameter = new List<object>
            {
                ServiceAddress,
                HostVersion,
                RequestLanguage,
                LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.NCHACOANNAGOLAJANEEEHMEKDPAENEEGANBB,
                articleProviderId
            };
            // This may be a long process if the data tables are larger.
            // The setting has been altered to a larger timeout.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = EvaluationResources.HttpTimeScaleFactorStolarge;
            // In order not to break compatibility, we use here the whole response message (so we are able to access the status code)
            // but we pass the content to the BusinessLayer. -- So if a service change is necessary BusinessLayer is not affeced!
            HttpResponseMessage responseMessage = await SendGetRequestAsync(AppendApiKey(JoinUrlParts(parameter.ToArray())));

            // We need to reset the timeout so that following http-request have a timeout again.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;

            // The body is read regardless of the status code. An error body that is not a product
            // group list makes deserialization throw to the caller.
            return new JavaScriptSerializer().Deserialize<IList<DTOProductGroup>>(await responseMessage.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Loads all product lines which contain an article.
        /// </summary>
        /// <returns>A list of all product lines.</returns>
        private async Task<IList<DTOProductLine>> LoadProductLineInternalAsync()
        {
            // Same timeout pattern as the product group load: the large timeout is set before the
            // send and reset right after it.
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            List<object> parameter = new List<object>
            {
                ServiceAddress,
                HostVersion,
                RequestLanguage,
                LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.ILMCDEAOCJIPJHDFLMIGFDBPNMKFNLFJLOPO
            };
            // This may be a long process if the data tables are larger.
            // The setting has been altered to a larger timeout.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = EvaluationResources.HttpTimeScaleFactorStolarge;
            // In order not to break compatibility, we use here the whole response message (so we are able to access the status code)
            // but we pass the content to the BusinessLayer. -- So if a service change is necessary BusinessLayer is not affeced!
            HttpResponseMessage responseMessage = await SendGetRequestAsync(AppendApiKey(JoinUrlParts(parameter.ToArray())));

            // We need to reset the timeout so that following http-request have a timeout again.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;

            return new JavaScriptSerializer().Deserialize<IList<DTOProductLine>>(await responseMessage.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Loads all product lines which contain an article of a specified article provider.
        /// </summary>
        /// <returns>A list of all product lines.</returns>
        private async Task<IList<DTOProductLine>> LoadProductLineInternalAsync(int articleProviderId)
        {
            // This overload builds its query by hand ("?name=value&name=value") and does not use
            // the positional parameter list of the other loads. It also leaves the timeout at its
            // current value.
            StringBuilder urlParameters = new StringBuilder()
                .Append($"?{LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.COBAJOJHAJPCDHPMMCHKGOCDMCFLBOIIJFKF}={ArticleProvider}")
                .Append($"&{LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.GAHOPOFEDACJKKPNHNCAHMBJPKJNJBILAHPI}={articleProviderId}");

            string messageFormat = LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP;
            // The resource name, the query and the message format are combined into the request
            // uri.
            string requestUri = BuildResourceUrl(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.OIOCJOBPHKDLINPEPABOMPPJPELNACLIPGDA, urlParameters.ToString(), messageFormat);

            HttpResponseMessage responseMessage = await SendGetRequestAsync(AppendApiKey(requestUri));
            return new JavaScriptSerializer().Deserialize<IList<DTOProductLine>>(await responseMessage.Content.ReadAsStringAsync());
        }

        #region Access Cables

        #region Hdpe

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestHdpeCableStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string diameterOut)
        {
            // Inner and outer diameters are sent. The Fo and Pri lookups send the same fields to
            // the same endpoint.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                DiameterOut = diameterOut
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            // All cable variants share one endpoint constant. Only the fields set on the value
            // object tell them apart on the service side.
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestCableStylesAsync(int productLineId, string productGroupCode, string type,
            string diameter)
        {
            // Sends only the inner diameter. This is the plain cable case on the same endpoint as
            // the other cable variants.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameter
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Hdpe

        #region Al

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestAlCableStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string pressure)
        {
            // The pressure goes along with the inner diameter for this cable type.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                Pressure = pressure
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Al

        #region Fo

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestFoCableStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string diameterOut)
        {
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                DiameterOut = diameterOut
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Fo

        #region Pri

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestPriCableStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string diameterOut)
        {
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                DiameterOut = diameterOut
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Pri

        #endregion Access Cables

        #region Access Ducts

        #region HdpeDucts

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestHdpeDuctStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch)
        {
            // Ducts can carry two branch diameters besides inner and outer, and all four are sent.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                DiameterOut = diameterOut,
                DiameterBranch = diameterBranch,
                DiameterSecBranch = diameterSecBranch
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.OICBNHDDPCFDHLAFDLABFJOLFOJCFHJAJBFO, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion HdpeDucts

        #endregion Access Ducts

        #region Access Pipe

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestPipeStylesAsync(int productLineId, string productGroupCode, string type,
            string diameter)
        {
            // Pipes are matched on one diameter, sent as DiameterIn.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameter
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.IDGCMHMODMFLPNMFHNGLMGGADBAAMCOHJJG, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Access Pipe

        /// <summary>
        /// Send a request with a list of transport/placement device instance ids to validate.
        /// </summary>
        /// <param name="oExistingFamilies"></param>
        /// <returns></returns>
        private async Task<WebApiResponse> SendPositionsInternalAsync(IList<string> oExistingFamilies, string strEmcsModule)
        {
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            // The exchanger is given only the UTF-8 XML exchanger, so the payload is always XML in
            // UTF-8.
            ALDLXMLSystem.Exchanger exchanger
                = new ALDLXMLSystem.Exchanger(new ALDLExchangeSystem.Domain.Interface.IExchanger[] { new ALDLXMLSystem.XmlExchanger(Encoding.UTF8) });

            // The instance ids are serialized to XML and sent as one query value. A long id list
            // makes a long URL, which is why the timeout is raised below.
            string parameter = exchanger.Serialize(oExistingFamilies.ToDTOList());

            // Three parameters go with the request: the serialized positions, the module name, and
            // the requested response file format.
            System.Collections.Specialized.NameValueCollection queryParameters = new System.Collections.Specialized.NameValueCollection()
            {
                {EvaluationResources.EvaluationUtilsClass_paraPositionInformationProPl, parameter},
                {EvaluationResources.EvaluationUtilsClass_strEmcsModule, strEmcsModule},
                {ExchangeResources.HttpRemoteMessageHandler_ParameterResponseFileFormat, EvaluationResources.EvaluationUtilsClass_MessageFormat}
            };

            // The posted data may be large.
            // The setting has been altered to a larger timeout.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = EvaluationResources.HttpTimeScaleFactorSmall;

            // The query string is built on the server address for this resource, and the loop
            // below appends every key of queryParameters to it.
            StringBuilder builder = new StringBuilder($"{GetDmzMainServerAddress(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.HBHGNNIEMOFODMPCFOBLLGLCLALLCBPOHFGA)}?");

            foreach (string key in queryParameters.AllKeys)
            {
                // Every value is escaped with Uri.EscapeDataString and a missing value becomes an
                // empty string, so the serialized XML can sit in the query string. Each pair
                // starts with "&", so the first pair follows "?&".
                builder.Append($"&{key}={Uri.EscapeDataString(queryParameters[key] ?? string.Empty)}");
            }

            string strUrl = builder.ToString();

            HttpResponseMessage res = null;
            try
            {
                res = await SendGetRequestAsync(strUrl);
            }
            // We just have to catch this type of exception to determine the respone timeout error message.
            catch (System.Net.Http.HttpRequestException httpReqException) when (httpReqException.InnerException is WebException webExceptoin && webExceptoin.Status == WebExceptionStatus.Timeout)
            {
                // A timeout is turned into a synthetic 504 response so the caller gets a status
                // code it can tell apart from other failures instead of an exception.
                res = new HttpResponseMessage(HttpStatusCode.GatewayTimeout);
            }
            catch (Exception ex)
            {
            }

            string responseContent = string.Empty;
            // When there is no response or no content, content stays null and the result carries
            // an empty string rather than null.
            string content = ((res != null) && (res.Content != null)) ? await res.Content.ReadAsStringAsync() : null;
            // The service answers "[]" when it has nothing to report, so that answer is treated
            // the same as an empty response and leaves responseContent as an empty string.
            if ((content != null) && !content.Equals("[]")) // default value: [] if nothing has to be displayed
            {
                responseContent = content; // Sometimes null because of bad request maybe due to license expiration
            }

            // If no response exists at all (any exception other than the timeout), the status
            // falls back to WebExceptionStatus.UnknownError mapped to an HTTP status, so the
            // result always holds a status code.
            WebApiResponse ret = new WebApiResponse()
            {
                ResponseText = responseContent,
                StatusCode = res?.StatusCode ?? WebExceptionStatus.UnknownError.ToHttpStatusCode()
            };

            // Reset the timeout to default
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;

            return ret;
        }

        /// <summary>
        /// Send a request with a uri containing transport/placement device instance ids to validate.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        private async Task<WebApiResponse> SendPositionsInternalAsync(RequestAddressing.RequestUriBuilder uri)
        {
            // Uses the medium timeout step, while the list-based overload uses the small one.
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            // The posted data may be large.
            // The setting has been altered to a larger timeout.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = EvaluationResources.HttpTimeScaleFactorMedium;

            // The caller's uri is appended after "?" as it stands, so it must already hold an
            // escaped query string without a leading "?".
            string strUrl = $"{GetDmzMainServerAddress(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.HBHGNNIEMOFODMPCFOBLLGLCLALLCBPOHFGA)}?{uri}";
            HttpResponseMessage res = null;
            try
            {
                res = await SendGetRequestAsync(strUrl);
            }
            // We just have to catch this type of exception to determine the respone timeout error message.
            catch (System.Net.Http.HttpRequestException httpReqException) when (httpReqException.InnerException is WebException webExceptoin && webExceptoin.Status == WebExceptionStatus.Timeout)
            {
                // A timeout is turned into a synthetic 504 response so the caller gets a status
                // code it can tell apart from other failures instead of an exception.
                res = new HttpResponseMessage(HttpStatusCode.GatewayTimeout);
            }
            catch (Exception ex)
            {
            }

            string responseContent = string.Empty;
            // When there is no response or no content, content stays null and the result carries
            // an empty string rather than null.
            string content = ((res != null) && (res.Content != null)) ? await res.Content.ReadAsStringAsync() : null;
            // The service answers "[]" when it has nothing to report, so that answer is treated
            // the same as an empty response and leaves responseContent as an empty string.
            if ((content != null) && !content.Equals("[]")) // default value: [] if nothing has to be displayed
            {
                responseContent = content; // Sometimes null because of bad request maybe due to license expiration
            }

            // If no response exists at all (any exception other than the timeout), the status
            // falls back to UnknownError mapped to an HTTP status, so the result always holds a
            // status code.
            WebApiResponse ret = new WebApiResponse()
            {
                ResponseText = responseContent,
                StatusCode = res?.StatusCode ?? WebExceptionStatus.UnknownError.ToHttpStatusCode()
            };

            // Reset the timeout to default
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;

            return ret;
        }

        #region Access Cylinders

        #region Al

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestAlCylinderStylesAsync(int productLineId, string productGroupCode, string type,
            string diameterIn, string diameterOut, string pressure)
        {
            // This cylinder type is matched on both diameters and pressure. The Pkt cylinders use
            // the same endpoint with only one diameter.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameterIn,
                DiameterOut = diameterOut,
                Pressure = pressure
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);

            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.HBHFDCOJAMFEHADDEMINONFLEJFIILMPINKA, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Al

        #region Pkt

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestPktCylinderStylesAsync(int productLineId, string productGroupCode, string type,
            string diameter)
        {
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameter
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.HBHFDCOJAMFEHADDEMINONFLEJFIILMPINKA, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Pkt

        #endregion Access Cylinders

        #region Access Cassettes

        #region Al

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetClosestAlCassetteStylesAsync(int productLineId, string productGroupCode, string type,
            string diameter)
        {
            // Cassettes are matched on one diameter, sent as DiameterIn.
            Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment value = new Melvemex.PlPlacer.TransferLayer.DTOValueLayerAssignment()
            {
                Type = type,
                DiameterIn = diameter
            };

            IDictionary<string, string> dict = value.ToDictionary(productLineId, productGroupCode);
            return (await GetClosestStylesInternalAsync(LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.PPIIIOEONGIGMIIBCGIINPKIFJBBIDPLGCMN, productLineId, productGroupCode, dict, Melvemex.PlPlacer.Localization.LocalizationResources.GetValue("MessageFormat")));
        }

        #endregion Al

        #endregion Access Cassettes

        #region Localizations

        private async Task<IList<DTOLocalizationTranslation>> LoadTranslationsInternalAsync()
        {
            // Same timeout pattern as the other bulk loads. The translation table can be large, so
            // the large timeout is set for this one call.
            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.Debug(GetType().Namespace, LogMessages.START_EXECUTING, EvaluationResources.EvaluationHandlerClass_ResultInfoMessage);

            List<object> parameter = new List<object>
            {
                ServiceAddress,
                HostVersion,
                RequestLanguage,
                LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP.OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP.OPHFIGAOLAACBOLADHGLBONOEJNDLGJBHLAH
            };
            // This may be a long process if the data tables are larger.
            // The setting has been altered to a larger timeout.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = EvaluationResources.HttpTimeScaleFactorStolarge;
            // In order not to break compatibility, we use here the whole response message (so we are able to access the status code)
            // but we pass the content to the BusinessLayer. -- So if a service change is necessary BusinessLayer is not affeced!
            HttpResponseMessage responseMessage = await SendGetRequestAsync(AppendApiKey(JoinUrlParts(parameter.ToArray())));

            // We need to reset the timeout so that following http-request have a timeout again.
            ALDLExchangeSystem.Utils.HttpMethods.StopWatchTimeout = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;

            // The body is read regardless of the status code, as in the other bulk loads.
            return new JavaScriptSerializer().Deserialize<IList<DTOLocalizationTranslation>>(await responseMessage.Content.ReadAsStringAsync());
        }

        #endregion Localizations
    }
}
