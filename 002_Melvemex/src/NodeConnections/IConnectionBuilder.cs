using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace NodeConnections
{
    public interface IConnectionBuilder
    {
        /// <summary>
        /// The connection returns a list of element ids.
        /// </summary>
        List<ElementId> ConnectCurves(MEPCurve device1, MEPCurve device2);
        void PlaceNode(Melvemex.NodeSolver.TransferLayer.DTO.DTONode node);
    }
}
