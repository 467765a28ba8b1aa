/*
 * Fetches product content, configuration variants and article providers from a web service. Each
 * public method builds a relative URI or a parameter set, wraps it in a request and passes it to a
 * HandlePostAsync overload, which returns the reply as the requested type. GetMTwebMessageAsync
 * sends plain GETs through the shared HttpClient and turns a non-success status into an exception
 * that carries diagnostic context.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Common;
using Melvemex.PlPlacer.TransferLayer;
using WebResources = Melvemex.PlPlacer.Resources.Localization.LocalesResources;
using CPLMessageBroker = Melvemex.Core.Runtime.Log;
using PPMTwebException = ClientApi.Exceptions.HttpStatusException;

namespace Melvemex.PlPlacer.JSONHandler
{
    public partial class PPJSONHandler
    {
        #region Support

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetTypeBasedProductContentAsync(int productLineId, string type, string diameter, string diameterBranch)
        {
            // The template's placeholders are filled by position, so the argument order must match
            // the template's placeholder order.
            var relativeUri = string.Format(ArticleNumberProvider.TypeBasedFamiliyUriTemplate,
                productLineId, type, diameter, diameterBranch);

            // The content slots are positional: this lookup uses three values after productLineId
            // and fills the last two with String.Empty.
            var request = CreateContentRequest(
                    ArticleNumberProvider.TypeBasedFamiliyContentName,
                    productLineId,
                    type,
                    diameter,
                    diameterBranch,
                    String.Empty,
                    String.Empty,
                    relativeUri);

            // The reply is returned as a typed placeholder around the type-based family content.
            var result = await HandlePostAsync<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>(request);

            return result;
        }

        public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFittingProductContentAsync(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch)
        {
            var relativeUri = string.Format(ArticleNumberProvider.FittingFamiliyInstanceUriTemplate,
                productLineId, type, diameterIn, diameterOut, diameterBranch);

            // Fittings use five values (type, in, out, branch), so only one slot is left as
            // String.Empty.
            var request = CreateContentRequest(
                    ArticleNumberProvider.FittingFamilyInstanceContentName,
                    productLineId,
                    type,
                    diameterIn,
                    diameterOut,
                    diameterBranch,
                    String.Empty,
                    relativeUri);

            return await HandlePostAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(request);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetConfigurationVariantsAsync(int productLineId, string productGroupCode,
                string type, string diameter)
        {
            // The message text holds the identifying values and is passed to the handler together
            // with the request.
            var messageInfo = String.Format(WebResources.DLForConfigVariant, productLineId, type, diameter);

            // The diameter key is the literal "diameter", while the type key comes from a shared
            // constant.
            var parameters = new Dictionary<string, string>
            {
                { ALBLExchangeConstants.DTOType, type },
                { "diameter", diameter }
            };

            // This overload takes the endpoint, product line, group code and parameter map, not a
            // prebuilt request, and returns variants grouped by string key.
            return await HandlePostAsync(
                    PPJSONHandlerConstants.PostServerConfigurationVariants,
                    productLineId,
                    productGroupCode,
                    parameters,
                    messageInfo);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetConfigurationFittingVariantsAsync(int productLineId, string productGroupCode,
                string type, string diameterIn, string diameterOut)
        {
            // Unlike the plain variant message, this one also includes productGroupCode.
            var messageInfo = String.Format(WebResources.DLForFittingConfigVariant, productLineId, productGroupCode, type, diameterIn, diameterOut);

            var parameters = new Dictionary<string, string>
            {
                { ALBLExchangeConstants.DTOType, type },
                { PPCommonConstants.SvgIn, diameterIn },
                { PPCommonConstants.SvgOut, diameterOut }
            };

            return await HandlePostAsync(
                    PPJSONHandlerConstants.PostServerFittingInstanceVariants,
                    productLineId,
                    productGroupCode,
                    parameters,
                    messageInfo);
        }

        public async Task<IList<DTOArticleProvider>> GetArticleProvidersAsync()
        {
            // The loading message is logged under this class's namespace before any request is
            // sent.
            CPLMessageBroker.Debug(this.GetType().Namespace, WebResources.DataLoadingWrapper);

            // The request carries only the endpoint constant, with no product filters.
            var messageRetrieveArticleProviders = CreateRequest(PPJSONHandlerConstants.PostServerArticleProviders);

            return await HandlePostAsync<IList<DTOArticleProvider>>(messageRetrieveArticleProviders);
        }

        internal async Task<HttpResponseMessage> GetMTwebMessageAsync(string requestUri)
        {
            HttpResponseMessage response = null;

            try
            {
                // A relative requestUri is resolved against HttpClient.BaseAddress.
                response = await HttpClient.GetAsync(requestUri);

                // If response is null, the null-conditional comparison is false, so nothing is
                // thrown and null is returned.
                if (response?.IsSuccessStatusCode == false)
                {
                    // The exception message holds the status code and reason phrase, and the
                    // status code is also passed on its own.
                    throw new PPMTwebException(string.Format(WebResources.HttpExceptionMessage, response.StatusCode, response.ReasonPhrase)
                            , response.StatusCode);
                }

                return response;
            }
            catch (HttpException httpEx)
            {
                // The response is disposed before rethrowing. On success the caller owns the
                // returned response and must dispose it.
                response?.Dispose();
                // Base address, request URI and timeout are added to the exception's Data for
                // diagnostics.
                httpEx.Data.Add(PPCommonConstants.HttpClientBaseAddress, HttpClient.BaseAddress);
                httpEx.Data.Add(PPCommonConstants.DataRequestUri, requestUri);
                httpEx.Data.Add(PPCommonConstants.DataHttpClientTimeout, Settings.Timeout());
                // The bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
        }

        #endregion
    }
}
