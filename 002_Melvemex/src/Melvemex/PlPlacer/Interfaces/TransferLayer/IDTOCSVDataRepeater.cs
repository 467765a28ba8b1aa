using System.Collections.Generic;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace Melvemex.PlPlacer.Interfaces.TransferLayer
{
    /// <summary>
    /// Stores node solutions for CSV saving and returns them per node.
    /// </summary>
    public interface IDTOCSVDataRepeater
    {
        /// <summary>
        /// Adds one solution definition and one set of its virtual node solutions to the CSV save list.
        /// </summary>
        void AddNodeSolution(System.Tuple<Melvemex.NodeSolver.TransferLayer.DTO.DTONodeDefinition,
            Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution> item);

        /// <summary>
        /// Returns node and solution pairs for the given nodes.
        /// </summary>
        List<System.Tuple<Melvemex.NodeSolver.TransferLayer.DTO.DTONode,
            Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution>>
            GetNodeSolutions(IList<DTONode> item);
    }
}
