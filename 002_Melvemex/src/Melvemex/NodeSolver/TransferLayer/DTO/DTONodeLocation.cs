using System.Windows.Media.Media3D;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    /// <summary>
    /// Placement of a node in the model, keyed by Guid for matching back to a Revit element.
    /// </summary>
    public class DTONodeLocation
    {
        public Vector3D Direction { get; set; }

        /// <summary>
        /// Acts as an identifier to convert a remote suggestion (Guid) into a Revit element (Element.Id)
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Kept beside OwnerElementId so both the previous and current owner ids travel together.
        /// </summary>
        public int OldOwnerElementId { get; set; }

        public Point3D Origin { get; set; }

        public int OwnerElementId { get; set; }

        public double PipeLength { get; set; }

        public DTONodeLocation()
        {
            // Auto-generate unique key for us on initialization
            Guid = System.Guid.NewGuid().ToString();
        }
    }
}
