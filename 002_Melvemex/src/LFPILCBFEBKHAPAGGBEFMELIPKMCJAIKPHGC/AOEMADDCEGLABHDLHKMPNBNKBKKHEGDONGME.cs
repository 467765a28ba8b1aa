using System.Collections.Generic;
using Melvemex.PlPlacer.TransferLayer;

namespace LFPILCBFEBKHAPAGGBEFMELIPKMCJAIKPHGC
{
    /// <summary>
    /// The add-in's web API client (implemented by IGIEBNDJ…), resolved from the service locator
    /// under key 1718. Only the call the settings refresher makes is declared here.
    /// </summary>
    public interface AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME
    {
        /// <summary>The localizations (with their translations) the service offers.</summary>
        IList<DTOLocalizationTranslation> NKBFJOGLPANGCCBCAFDOPGGKEAAIIGMKJLFH();
    }
}
