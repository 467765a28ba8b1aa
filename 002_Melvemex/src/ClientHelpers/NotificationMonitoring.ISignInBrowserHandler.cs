using System.Windows.Forms;

namespace NotificationMonitoring
{
    /// <summary>
    /// Hands a browser control to the sign-in session (implemented by ClientHelpers.SessionBrowserHandler, registered
    /// by the loader under key 1718); the same two members as the readable IBrowserHandler beside it.
    /// </summary>
    public interface ISignInBrowserHandler
    {
        /// <summary>Attaches the browser (as IBrowserHandler.Attach).</summary>
        void AttachBrowser(WebBrowser browser);

        /// <summary>Detaches the browser (as IBrowserHandler.Detach).</summary>
        void DetachBrowser(WebBrowser browser);
    }
}
