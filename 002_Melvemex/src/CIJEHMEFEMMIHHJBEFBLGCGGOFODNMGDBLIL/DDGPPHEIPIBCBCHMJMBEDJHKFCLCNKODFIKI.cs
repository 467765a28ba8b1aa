using System.Collections.Generic;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's window manager (implemented by AEMDLNKA…), resolved from the service locator
    /// under key 1718. Only the dialog the settings refresher opens is declared here.
    /// </summary>
    public interface DDGPPHEIPIBCBCHMJMBEDJHKFCLCNKODFIKI
    {
        /// <summary>Shows the settings dialog modally over the given localizations and returns its view model.</summary>
        SettingsViewModel SettingsView(IList<DTOLocalizationTranslation> language);
    }
}
