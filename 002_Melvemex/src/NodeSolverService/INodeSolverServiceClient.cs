using System;
using System.Collections.Generic;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace NodeSolverService
{
    /// <summary>
    /// The node-solver service (implemented by NodeSolverServiceClient; MelvemexAPIVirtual calls it): solves
    /// virtual nodes, and takes back the solution the user chose.
    /// </summary>
    public interface INodeSolverServiceClient
    {
        void SubmitChosenSolution(Tuple<DTONodeDefinition, DTOVirtualNodeSolution> mappedChosenSolution);

        List<Tuple<DTONode, DTOVirtualNodeSolution>> Run(IList<DTONode> lstDtoNode);
    }
}
