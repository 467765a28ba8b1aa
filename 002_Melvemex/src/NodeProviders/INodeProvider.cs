using System.Collections.Generic;

namespace NodeProviders
{
    public interface INodeProvider
    {
        bool IsEnabled { get; set; }
        /// <summary>
        /// The keys have the same type as the list that IKeyProvider returns.
        /// </summary>
        IList<Melvemex.NodeSolver.TransferLayer.DTO.DTONode> GetNodes(ICollection<NodeSolverModel.NSElement> keys);
    }
}
