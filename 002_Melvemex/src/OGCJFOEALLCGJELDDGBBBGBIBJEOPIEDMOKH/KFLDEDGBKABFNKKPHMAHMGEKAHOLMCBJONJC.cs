using System.Collections.Generic;
using Melvemex.AlviNixBrowser;

namespace OGCJFOEALLCGJELDDGBBBGBIBJEOPIEDMOKH
{
    /// <summary>
    /// The content browser's client service (implemented by HCKLIFNP…, registered by the command
    /// setup LLALAFMO… when the browser is switched on): the browser's settings, its actions on
    /// chosen elements, and the access token its requests carry.
    /// </summary>
    public interface KFLDEDGBKABFNKKPHMAHMGEKAHOLMCBJONJC
    {
        /// <summary>Tracks the action and loads (and for a place action places) the chosen elements.</summary>
        void GEPHDBCPKHKFOBGCMLELCDJLKPKGHNGPGDKL(ActionType actionType, IList<DTOContentBrowserElement> elements);

        /// <summary>The settings the browser is started with.</summary>
        BrowserSettings BJMCMAFNIPPAIOAPBOPDIONGPCBMDNAJEHBC();

        /// <summary>The access token of the signed-in session.</summary>
        string KGJFGJOLMEPFDLDBACEDBDDIGHHJLJKIMCNK();
    }
}
