using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UpdateServices
{
    public class ConflictResponseHandler : DelegatingHandler
    {
        private readonly IConflictObserver sdkModel;

        internal ConflictResponseHandler(IConflictObserver sdkModel, HttpMessageHandler innerHandler) :
            base(innerHandler)
        {
            this.sdkModel = sdkModel ?? throw new ArgumentNullException("sdkModel");
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            HttpResponseMessage response = null;
            try
            {
                response = await base.SendAsync(request, cancellationToken);
                // A 409 response notifies the model and then becomes an exception, so callers
                // never receive a conflict response as a result.
                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    sdkModel.OnConflict();
                    throw new UpdateClientExceptions.ConflictException(
                        HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(
                            HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(),
                            1096089603),
                        response.StatusCode);
                }
            }
            catch
            {
                // Any failure, including the conflict exception thrown above, disposes the
                // response before rethrowing. The caller receives no response to dispose in that
                // case, and only a successful response is handed on.
                response?.Dispose();
                throw;
            }

            return response;
        }
    }
}
