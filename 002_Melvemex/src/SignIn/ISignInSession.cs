using System.Net.Http;
using System.Windows.Forms;

namespace SignIn
{
    /// <summary>
    /// The user's sign-in session (implemented by SignInSession, registered by the loader under key 1718).
    /// The members its callers use: the access token, the sign-in itself, the handler that puts the
    /// token on HTTP calls, and attaching/detaching a browser control.
    /// </summary>
    public interface ISignInSession
    {
        /// <summary>The current access token (empty when none can be had).</summary>
        string GetAccessToken();

        /// <summary>Makes sure the user is signed in (cached token, refresh, or interactive); true when signed in.</summary>
        bool Login();

        /// <summary>Wraps the inner handler in one that authorizes each request with the session's token.</summary>
        DelegatingHandler CreateAuthorizationHandler(HttpMessageHandler innerHandler);

        /// <summary>Attaches the session to a browser control's navigations.</summary>
        void AttachBrowser(WebBrowser browser);

        /// <summary>Detaches the session from a browser control.</summary>
        void DetachBrowser(WebBrowser browser);
    }
}
