using System.Collections.Generic;
using Melvemex.AlviNixBrowser;

namespace PlacerContracts
{
    /// <summary>
    /// The content browser's client service (implemented by ContentBrowserService, registered by the command
    /// setup CommandServiceInitializer when the browser is switched on): the browser's settings, its actions on
    /// chosen elements, and the access token its requests carry.
    /// </summary>
    public interface IContentBrowserService
    {
        /// <summary>Tracks the action and loads (and for a place action places) the chosen elements.</summary>
        void HandleAction(ActionType actionType, IList<DTOContentBrowserElement> elements);

        /// <summary>The settings the browser is started with.</summary>
        BrowserSettings GetBrowserSettings();

        /// <summary>The access token of the signed-in session.</summary>
        string GetAccessToken();
    }
}
