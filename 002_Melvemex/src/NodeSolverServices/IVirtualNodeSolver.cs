using System;
using Autodesk.Revit.UI;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace NodeSolverServices
{
    /// <summary>
    /// Finds the virtual nodes of the selection, has the node-solver service solve each and hands
    /// every solution to the callback (implemented by MelvemexAPIVirtual; the node solver's body
    /// NodeSolverPlacement.NodeSolutionHandler calls it).
    /// </summary>
    public interface IVirtualNodeSolver
    {
        void HandleSolveVirtualNodesRequest(UIDocument uiDocument, string moduleProduct, string baseUrl, Action<DTOVirtualNodeSolution, DTONode, bool> callBack);
    }
}
