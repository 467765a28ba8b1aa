using Melvemex.NodeSolver.TransferLayer.Enums;
using System.Collections.Generic;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    /// <summary>
    /// Definition für einen RevitKnoten
    /// </summary>
    public class DTONodeDefinition
    {
        /// <summary>
        /// Describes one node: its kind, its connectors and whether a bendable pipe is involved.
        /// </summary>
        public bool HasBendablePipe
        {
            get; set;
        }

        /// <summary>
        /// Ein RevitKnoten, kann bei diesem Typ theroetisch beliebig viele Verbinder haben 
        /// </summary>
        public List<DTONodeConnectorData> NodeConnectorData
        {
            get; set;
        }

        public NodeTypeEnum NodeType
        {
            get; set;
        }

        public DTONodeDefinition()
        {
            // Starts empty rather than null so connectors can be added right away.
            NodeConnectorData = new List<DTONodeConnectorData>();
        }
    }
}
