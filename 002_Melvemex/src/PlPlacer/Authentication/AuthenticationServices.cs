/*
 * Authentication contracts: an internal token source that can clear its tokens, and a public
 * service for login, logout, refresh, claims, an HTTP authorization handler and WinForms browser
 * attachment.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PlPlacer.Authentication
{
    internal interface IAccessTokenSource
    {
        void ClearTokens();

        string GetAccessToken();
    }

    public interface IAuthenticationService
    {
        string GetAccessToken();

        IReadOnlyList<Claim> GetClaims();

        /// <summary>
        /// Unlike GetClaims, takes the token as an argument, so claims can be read from any token,
        /// not only the current one.
        /// </summary>
        IReadOnlyList<Claim> ParseClaims(string accessToken);

        DelegatingHandler CreateAuthorizationHandler(HttpMessageHandler innerHandler);

        bool IsLoggedIn();

        Task<bool> LoginAsync();

        void Logout();

        Task RefreshAsync();

        void AttachBrowser(WebBrowser browser);

        void DetachBrowser(WebBrowser browser);
    }
}
