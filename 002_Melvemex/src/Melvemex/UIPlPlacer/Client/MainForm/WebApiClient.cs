using System.Collections.Generic;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.PlPlacer.UIClient.BL
{
    /// <summary>
    /// The catalogue requests of the main form: manufacturers, product lines and groups of the web
    /// service, and per product group the selectable properties still allowed for the values
    /// chosen so far (keyed by the SelectableProperty name). Only the members the main form calls
    /// are declared; the web API client of the add-in (WebApiServiceClient) answers the same routes under
    /// other names.
    /// </summary>
    public interface WebApiClient
    {
        IList<DTOArticleProvider> GetArticleProviders();

        IList<DTOProductLine> GetProductLines();

        IList<DTOProductLine> GetProductLinesByArticleProviderId(int articleProviderId);

        IList<DTOProductGroup> GetProductGroupsByProductLineId(int productLineId);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataAccess(int productLineId, string productGroupCode, string type, string diameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataBend(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataBracket(int productLineId, string productGroupCode, string type, string diameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataCompensator(int productLineId, string productGroupCode, string type, string diameterIn, string pressureStage);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataConnection(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataCoupling(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataDtee(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string branchDiameter, string secondaryDiameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceCover(int productLineId, string productGroupCode, string type, string diameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceFlange(int productLineId, string productGroupCode, string type, string diameter, string pressureStage);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataEndpieceTap(int productLineId, string productGroupCode, string type, string diameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataFlange(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string pressureStage);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataFlowpath(int productLineId, string productGroupCode, string type, string diameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataReducer(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataSaddle(int productLineId, string productGroupCode, string type, string diameter, string branchDiameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataTee(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string branchDiameter);

        IDictionary<string, IEnumerable<DTOProperty>> GetProductsMetaDataValveBall(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage);
    }
}
