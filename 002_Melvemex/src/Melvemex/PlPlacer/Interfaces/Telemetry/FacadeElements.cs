namespace Melvemex.PlPlacer.Interfaces.Telemetry
{
    /// <summary>A node-solver solution as the placer facade hands it out.</summary>
    public class SolutionElement
    {
        public SolutionElement(Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution solution)
        {
            Solution = solution;
        }

        public Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution Solution { get; }
    }

    /// <summary>The node solver as the placer facade hands it out.</summary>
    public class NodeSolverElement
    {
    }
}
