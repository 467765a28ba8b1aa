// The two product-line requests of the placer's request closures (ProductPlacer.3.cs) that the client's parts don't
// hold: a saddle by its branch diameter and a ball valve by specification and pressure stage, in the address form
// of the client's other family queries.
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
    public partial class WebApiServiceClient
    {
        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleFamiliesAsync(int productLineId, string type, string diameter, string diameterBranch) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}&diameterBranch={diameterBranch}");

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallFamiliesAsync(int productLineId, string type, string specification, string diameter, string pressureStage) => await GetContentAsync(
            $"api/PlPlacterContent/productlines/{productLineId}/types/{type}/families?diameter={diameter}&specification={specification}&pressureStage={pressureStage}");
    }
}
