using System;
using System.Collections.Generic;
using Melvemex.Autorouting.TL;
using Melvemex.NodeSolver.TransferLayer.DTO;
using Melvemex.PlPlacer.TransferLayer;

namespace CommandServices
{
    /// <summary>
    /// Places the fittings of a node's chosen solution (implemented by NodeSolverPlacement.SolutionFittingPlacer; the
    /// node solver's body NodeSolverPlacement.NodeSolutionHandler calls it).
    /// </summary>
    public interface ISolutionFittingPlacer
    {
        void PlaceSolution(DTONode node, List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> solutions);
    }
}
