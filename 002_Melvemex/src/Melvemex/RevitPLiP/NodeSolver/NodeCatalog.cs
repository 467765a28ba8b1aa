using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.RevitPLiP.Nodes
{
    /// <summary>
    /// The curve types the node solver's placer takes for a flowpath (its IFlowpathCurveTypeProvider): the pipe
    /// type the pipe-type repository reuses or makes, named after the flowpath's product line and material and the
    /// system type. (The add-in's own curve-type provider, PlPlacer/CurveTypes/CurveTypeProvider, needs a
    /// preferences-hash provider and a content folder that nothing in the tree hands in, so the placers take this one.)
    /// </summary>
    public class NodeCatalog : RevitServices.IFlowpathCurveTypeProvider
    {
        private readonly RevitServices.IPipeTypeFactory pipeTypes;

        public NodeCatalog(Document document, WebApiClients.IWebApiServiceClient products, RevitServices.IPipeTypeFactory pipeTypes, string language)
        {
            this.pipeTypes = pipeTypes ?? throw new System.ArgumentNullException(nameof(pipeTypes));
        }

        public List<MEPCurveType> GetMepCurveTypes(DTOCircularFlowpath flowpath, TLOAutoroutingPreferences preferences, string systemType, IList<DTOCircularFlowpath> otherFlowpaths)
        {
            return pipeTypes.CreateMepCurveTypes(flowpath.ProductlineName, flowpath.Material, flowpath.Type, systemType, new List<DTOCircularFlowpath> { flowpath });
        }
    }
}
