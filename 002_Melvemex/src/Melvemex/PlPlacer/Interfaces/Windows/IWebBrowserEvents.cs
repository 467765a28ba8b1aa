/*
 * Declares two browser events, one raised before navigation and one on navigation errors, each
 * with typed event args.
 */
using WebBrowserControls;

namespace Melvemex.PlPlacer.Interfaces.Windows
{
    public interface IWebBrowserEvents
    {
        event System.EventHandler<BrowserNavigatingEventArgs> BeforeNavigate2;

        event System.EventHandler<BrowserNavigateErrorEventArgs> NavigateError;
    }
}
