using System.Collections.Generic;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace LFPILCBFEBKHAPAGGBEFMELIPKMCJAIKPHGC
{
    /// <summary>
    /// The add-in's web API client (implemented by IGIEBNDJ…), resolved from the service locator
    /// under key 1718. Only the calls its callers in the build make are declared here.
    /// </summary>
    public interface AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME
    {
        /// <summary>The localizations (with their translations) the service offers.</summary>
        IList<DTOLocalizationTranslation> NKBFJOGLPANGCCBCAFDOPGGKEAAIIGMKJLFH();

        // The fitting-article requests (FittingArticleTransition, DGNEODMH…): the articles of a
        // product line for a fitting type and its diameters.
        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> JBGOMHGNOPMMNPKELCIMCLFJLJOHBDHHACMK(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> IJOOBMMANFIHFDOPHIDPOMLMNMHIOILBNLKC(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> MMJKHPJBFPFHLOLIKHAOAAGNNFBDDFKOGCAN(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> LMDBHELHBLNEKFACHPABFGBEEMPFLBBHNPBP(int productLineId, string type, string diameter);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> NGCNHDIKGJBBEEBFDJKLDKCBDAJGPFMMKODM(int productLineId, string type, string diameterIn, string diameterOut, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> NFEOMLBKDOMAHLFMPEDIDBEOLNIAAHMINAAB(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GEGGFGFHDELHCJLLLOGNAHLJPCKGHELOKDDK(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> FEPIHDAAGOIBHLMIODPNHCNHHBPAPOAMMFFD(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecondBranch);
    }
}
