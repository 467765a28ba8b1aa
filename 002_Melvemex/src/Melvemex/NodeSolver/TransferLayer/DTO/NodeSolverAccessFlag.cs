using Melvemex.NodeSolver.TransferLayer.Enums;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    /// <summary>
    /// Analog zu NodeSolverAccessFlag der KommandozeilenDLL
    /// </summary>
    public class NodeSolverAccessFlag
    {
        public NodeSolverAccessFlagEnum AccessFlagEnum;

        /// <summary>
        /// Public field, null unless assigned.
        /// </summary>
        public string Reason;
    }
}
