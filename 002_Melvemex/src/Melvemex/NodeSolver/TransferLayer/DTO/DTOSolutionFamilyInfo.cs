/*
 * Carries one family's data in a node solution: its optional angle, rotation, connections, article
 * category, product line, selected property values and tracking info. It only holds data and
 * validates nothing.
 */
using Melvemex.NodeSolver.TransferLayer.Enums;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    public sealed class DTOSolutionFamilyInfo
    {
        public double? Angle { get; set; }
        public DTOConnection[] Connections { get; set; }
        
        public bool IsMainElement { get; set; }
        
        public NodeSolverArticleCategory NodeSolverArticleCategory { get; set; }
        
        public int ProductLineId { get; set; }
        
        public Matrix3D Rotation { get; set; }
        
        public Dictionary<NodeSolverSelectableProperty, string> SelectedValues { get; set; }
        
        public DTONodeSolverTrackingInfo TrackingInfo { get; set; }
        /// <summary>
        /// The empty constructor leaves Connections, SelectedValues and TrackingInfo null, so
        /// callers must assign them before reading them.
        /// </summary>
        public DTOSolutionFamilyInfo()
        {
        }
    }
}
