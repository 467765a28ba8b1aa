using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Windows.Forms;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;

namespace SignIn
{
    /// <summary>
    /// The sign-in settings the loader fills in (ClientId, Scope, ClientSecret, ServiceUrl): the
    /// OAuth client settings of Authentication/OAuthClientSettings under the name the session and the
    /// authenticator use.
    /// </summary>
    public class SignInSettings : Authentication.OAuthClientSettings
    {
    }

    /// <summary>
    /// The session's access-token source as the browser session and the HTTP handler see it
    /// (declared by SignInSession): the same two members as PlPlacer.Authentication.IAccessTokenSource.
    /// </summary>
    public interface ISessionTokenSource
    {
        /// <summary>Clears the session's tokens (as IAccessTokenSource.ClearTokens).</summary>
        void ClearTokens();

        /// <summary>The current access token (as IAccessTokenSource.GetAccessToken).</summary>
        string GetAccessToken();
    }

    /// <summary>Lets the tree's access-token consumers (AuthorizationHandler, BrowserAuthorizer) read a session's tokens.</summary>
    internal sealed class AccessTokenSourceAdapter : PlPlacer.Authentication.IAccessTokenSource
    {
        private readonly ISessionTokenSource source;

        internal AccessTokenSourceAdapter(ISessionTokenSource source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
        }

        public void ClearTokens() => source.ClearTokens();

        public string GetAccessToken() => source.GetAccessToken();
    }
}

namespace BRARENO
{
    /// <summary>
    /// The OpenID Connect client the sign-in session (SignInSession) drives: interactive login, token
    /// refresh, logout and the user's claims, each synchronous and asynchronous as the session calls
    /// them (the authenticator OidcAuthenticator in this folder is the one written for it).
    /// </summary>
    public interface IOidcAuthenticator
    {
        /// <summary>Interactive login.</summary>
        LoginResult Login();

        Task<LoginResult> LoginAsync();

        /// <summary>Logs out the session of the refresh token.</summary>
        void Logout(string refreshToken);

        Task LogoutAsync(string refreshToken);

        /// <summary>New tokens for the refresh token.</summary>
        RefreshTokenResult RefreshToken(string refreshToken);

        Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken);

        /// <summary>The user's claims for the access token.</summary>
        IList<Claim> GetClaims(string accessToken);

        Task<IList<Claim>> GetClaimsAsync(string accessToken);
    }
}

namespace TokenStorage
{
    /// <summary>
    /// Where the sign-in session keeps the refresh token between sessions (the same member as
    /// PlPlacer.Authentication.Storage.IRefreshTokenStore, implemented by RefreshTokenStore).
    /// </summary>
    public interface IRefreshTokenStorage
    {
        string RefreshToken { get; set; }
    }
}

namespace BrowserNavigation
{
    /// <summary>
    /// Puts the session's access token on a browser control's navigations (the session's browser
    /// session; IBrowserAuthorizer's role).
    /// </summary>
    public interface IBrowserSession
    {
        /// <summary>Attaches the browser.</summary>
        void Add(WebBrowser browser);

        /// <summary>Detaches the browser.</summary>
        void Detach(WebBrowser browser);
    }

    /// <summary>
    /// The default browser session the sign-in session builds around itself: WebBrowsing's
    /// BrowserAuthorizer over the session's access token.
    /// </summary>
    public class DefaultBrowserSession : IBrowserSession
    {
        private readonly WebBrowsing.BrowserAuthorizer authorizer;

        public DefaultBrowserSession(SignIn.ISessionTokenSource tokenSource)
        {
            authorizer = new WebBrowsing.BrowserAuthorizer(new SignIn.AccessTokenSourceAdapter(tokenSource));
        }

        public void Add(WebBrowser browser) => authorizer.Attach(browser);

        public void Detach(WebBrowser browser) => authorizer.Detach(browser);
    }
}

namespace HttpAuthorization
{
    /// <summary>
    /// The HTTP handler that authorizes each request with the session's access token: the tree's
    /// PlPlacer.Http.AuthorizationHandler over the session.
    /// </summary>
    public class SessionAuthorizationHandler : PlPlacer.Http.AuthorizationHandler
    {
        public SessionAuthorizationHandler(SignIn.ISessionTokenSource tokenSource, HttpMessageHandler innerHandler)
            : base(new SignIn.AccessTokenSourceAdapter(tokenSource), innerHandler)
        {
        }
    }
}

namespace SignInExceptions
{
    /// <summary>A sign-in failure the session passes on unchanged.</summary>
    public class TokenTimeInvalidException : Exception
    {
        public TokenTimeInvalidException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A sign-in failure wrapping its cause; the session rethrows the cause.</summary>
    public class WrappedSignInException : Exception
    {
    }
}

namespace CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB
{
    /// <summary>The add-in's log as the sign-in session and the family loader (FamilyFileLoader) write errors to it: Melvemex.Core.Runtime.Log.</summary>
    public static class PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP
    {
        public static void IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(string source, Melvemex.Logger.LogMessages messageId, string message)
        {
            Melvemex.Core.Runtime.Log.Error(source, messageId, message);
        }

        public static void IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(string source, string message)
        {
            Melvemex.Core.Runtime.Log.Error(source, message);
        }

        /// <summary>The progress entries of the web API client and the node-solver client (debug level).</summary>
        public static void Debug(string source, Melvemex.Logger.LogMessages messageId, string message)
        {
            Melvemex.Core.Runtime.Log.Debug(source, messageId, message);
        }
    }
}
