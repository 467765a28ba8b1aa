namespace NodeSolverServices
{
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Melvemex.NodeSolver.TransferLayer.DTO;
  using NodeSolverModel;
  
  /// <summary>This interface is used for using node including AI calibration</summary>
  public interface INodeSolverService
  {
    /// <summary>Updates the Node solver AI with the given node definition and solution.</summary>
    /// <param name="systemType">Type of the system.</param>
    /// <param name="targetSize">Type of the target.</param>
    /// <param name="nodeSolution">The node solution.</param>
    void UpdateNodeSolver(string systemType, string targetSize, Tuple<DTONodeDefinition,DTOVirtualNodeSolution> nodeSolution);

    /// <summary>Tries to solve all nodes in the given valid list.</summary>
    /// <param name="uidoc">The document.</param>
    /// <param name="systemType">The system type</param>
    /// <param name="targetType">The target system type.</param>
    /// <param name="validList">The valid list of nodes to solve. Among others it contains the element connector and the designated layout for each the node to be created.</param>
    /// <returns>
    ///   <para>
    /// A list with the correct placed nodes and their correct solution.</para>
    /// </returns>
    IList< Tuple<DTONode,DTOVirtualNodeSolution> > SolveNodes(UIDocument uidoc, string systemType, string targetType, IList<NSElement> validList);

    /// <summary>
    /// Solves all ambiguous childnodes for required network fittings.
    /// </summary>
    /// <param name="uidoc">The document.</param>
    /// <param name="systemType">The system type</param>
    /// <param name="targetType">The target system type.</param>
    /// <returns>
    /// Returns a list of tuple with the found nodes. The <see cref="T:Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution" /> within the tuple is the correct solution for that node.
    /// </returns>
    IList< Tuple<DTONode,DTOVirtualNodeSolution> > SolveNodes(UIDocument uidoc, string systemType, string targetType);

    /// <summary>
    /// Places all open connectors with the given parameters.
    /// </summary>
    /// <param name="uidoc">The document.</param>
    /// <param name="systemType">The system type</param>
    /// <param name="targetType">The target system type.</param>
    /// <param name="placeAction">Action that places the fitting for a node solution.</param>
    void PlaceOpenConnectors(UIDocument uidoc, string systemType, string targetType, Action<DTOVirtualNodeSolution,DTONode,System.Boolean> placeAction);
  }
}
