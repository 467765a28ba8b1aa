namespace Melvemex.PlPlacer.Interfaces.Browser
{
    /// <summary>
    /// A browser window; Closed is its only event beyond those in WebBrowserEvents.
    /// </summary>
    public interface IBrowserWindow
    {
        Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents WebBrowserEvents
        {
            get;
        }

        void Close();

        event System.EventHandler Closed;

        void Navigate(string newUrl);
    }
}
