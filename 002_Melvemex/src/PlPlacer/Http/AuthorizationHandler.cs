/*
 * Message handler that stamps each outgoing request with an authorization header built from the
 * provider's current access token and then inspects the response. A 401 clears the provider's
 * tokens and throws UnauthorizedException with a localized message. Every other response,
 * successful or not, is returned to the caller unchanged.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using PlPlacer.Authentication;
using PlPlacer.Exceptions;
using IAuthorizationProvider = PlPlacer.Authentication.IAccessTokenSource;
using PlPlacer.Localization;
using PlPlacer.Runtime;
namespace PlPlacer.Http
{
    public class AuthorizationHandler : DelegatingHandler
    {
        private readonly IAuthorizationProvider _authorizationProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationHandler"/> class.
        /// </summary>
        /// <param name="authorizationProvider">نمونه‌ی رابط تولید و مدیریت هدرهای احراز هویت.</param>
        /// <param name="innerHandler">نمونه‌ی رابط کنترلر HTTP زیرین.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AuthorizationHandler(IAuthorizationProvider authorizationProvider, HttpMessageHandler innerHandler) : base(innerHandler)
        {
            RuntimeGuard.Initialize();
            if (authorizationProvider == null)
            {
                throw new ArgumentNullException(EncodedStrings.Get(9062));
            }
            _authorizationProvider = authorizationProvider;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The token is fetched synchronously for every request, so whatever the provider
            // returns at send time is used, and the handler needs no rebuilding.
            var token = _authorizationProvider.GetAccessToken();
            request.Headers.Authorization = new AuthenticationHeaderValue(EncodedStrings.Get(217578), token);
            var response = await base.SendAsync(request, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Tokens are cleared before throwing, so the provider has already dropped them
                    // by the time a caller handles the exception.
                    _authorizationProvider.ClearTokens();
                    throw new UnauthorizedException(LanguageText.Get(LanguageText.GetCurrentLanguage(), 1397948419));
                }
            }

            return response;
        }
    }
}
