/*
 * Bundles one virtual node's result: its id, localization string, node definition, access flag and
 * Solutions, a list of lists of family infos. Nothing is validated.
 */
using System.Collections.Generic;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    public sealed class DTOVirtualNodeSolution
    {
        /// <summary>
        /// <see cref="DTONodeDefinition"/>
        /// </summary>
        public DTONodeDefinition DTONodeDefinition { get; set; }

        /// <summary>
        /// <see cref="NodeSolverAccessFlag"/>
        /// </summary>
        public NodeSolverAccessFlag NodeSolverAccessFlag { get; set; }

        /// <summary>
        /// <see cref="DTOSolutionFamilyInfo"/>
        /// </summary>
        public List<List<DTOSolutionFamilyInfo>> Solutions { get; set; }

        public int VirtualNodeId { get; set; }
        public string Localization { get; set; }

        public DTOVirtualNodeSolution()
        {
            // Only Solutions is created, as an empty outer list, so inner lists can be added
            // without a null check. DTONodeDefinition, NodeSolverAccessFlag and Localization stay
            // null until they are assigned.
            Solutions = new List<List<DTOSolutionFamilyInfo>>();
        }
    }
}
