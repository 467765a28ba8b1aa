using WebBrowsing;

namespace Melvemex.PlPlacer.Interfaces.Windows
{
    /// <summary>
    /// Exposes the BeforeNavigate2 and NavigateError browser events.
    /// </summary>
    public interface IWebBrowserEvents
    {
        event System.EventHandler<BeforeNavigate2EventArgs> BeforeNavigate2;

        event System.EventHandler<NavigateErrorEventArgs> NavigateError;
    }
}
