using System.Collections.Generic;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
    /// <summary>
    /// The add-in's web API client (implemented by WebApiServiceClient), resolved from the service locator
    /// under key 1718. Only the calls its callers in the build make are declared here.
    /// </summary>
    public interface IWebApiServiceClient
    {
        /// <summary>The localizations (with their translations) the service offers.</summary>
        IList<DTOLocalizationTranslation> GetTranslations();

        // The fitting-article requests (FittingArticleTransition, ProductPlacer): the articles of a
        // product line for a fitting type and its diameters.
        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetBendFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionPieceFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverFamiliesAsync(int productLineId, string type, string diameter);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleFamiliesAsync(int productLineId, string type, string diameter, string diameterBranch);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallFamiliesAsync(int productLineId, string type, string specification, string diameter, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeFamiliesAsync(int productLineId, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecondBranch);

        // The placer's content requests (ProductPlacer), one per article category, for the product line of the
        // main form's last selector request.
        Task<DTOContentPlaceholder<DTOFlowpathInfo>> GetFlowpathInfo(string type, string diameter);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlowpathBendInfo(string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetBracketInfo(string type, string diameter);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetCompensatorInfo(string type, string diameter, string pressureStage);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetAccessInfo(string type, string diameter);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerInfo(string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingInfo(string type, string diameterIn, string diameterOut);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceTapInfo(string type, string diameter);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceFlangeInfo(string type, string diameter, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverInfo(string type, string diameter);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeInfo(string type, string diameterIn, string diameterOut, string diameterBranch);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleInfo(string type, string diameter, string diameterBranch);

        Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallInfo(string type, string diameter, string specification, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeInfo(string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeInfo(string type, string diameterIn, string diameterOut, string pressureStage);

        Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionpieceInfo(string type, string diameterIn, string diameterOut);
    }
}
