using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Melvemex.NodeSolverCommon.Enums;

// The node solver's own model of the elements around an open node, as the run splitter
// (CurveSplitting.CurveSplitter) and the node builder (NodeProviders.DtoNodeBuilder) use it: an element with its
// connectors, a straight run (curve) between two points, and a connector. The node builder turns
// them into DTONode / DTONodeLocation / DTONodeConnectorData, which names what the values are.
namespace NodeSolverModel
{
    /// <summary>An element around a node, with its connectors.</summary>
    public class NSElement
    {
        private readonly List<NSConnector> connectors = new List<NSConnector>();

        private bool replaceable;

        private string flowpathType;

        /// <summary>The element id; connectors name their owner by it.</summary>
        public int Id { get; set; }

        public string ProductLine { get; set; }

        /// <summary>Whether the element is one the solver may replace (owner nodes are made for these).</summary>
        public bool IsReplaceable()
        {
            return replaceable;
        }

        public void SetReplaceable(bool value)
        {
            replaceable = value;
        }

        /// <summary>The flow-path type (DTONodeConnectorData.FlowpathType).</summary>
        public string GetFlowpathType()
        {
            return flowpathType;
        }

        public void SetFlowpathType(string value)
        {
            flowpathType = value;
        }

        /// <summary>The element's connectors (the list itself, so callers add to it).</summary>
        public List<NSConnector> GetConnectors()
        {
            return connectors;
        }
    }

    /// <summary>A straight run (pipe) from a start point to an end point.</summary>
    public class NSCurve : NSElement
    {
        private Point3D start;

        private Point3D end;

        private double length;

        private double diameter;

        private Vector3D direction;

        private int oldOwnerElementId;

        public Point3D GetStart()
        {
            return start;
        }

        public void SetStart(Point3D value)
        {
            start = value;
        }

        public Point3D GetEnd()
        {
            return end;
        }

        public void SetEnd(Point3D value)
        {
            end = value;
        }

        /// <summary>The run's length (DTONodeLocation.PipeLength).</summary>
        public double GetLength()
        {
            return length;
        }

        public void SetLength(double value)
        {
            length = value;
        }

        public double GetDiameter()
        {
            return diameter;
        }

        public void SetDiameter(double value)
        {
            diameter = value;
        }

        public Vector3D GetDirection()
        {
            return direction;
        }

        public void SetDirection(Vector3D value)
        {
            direction = value;
        }

        /// <summary>The id of the run this one was cut from (DTONodeLocation.OldOwnerElementId).</summary>
        public int GetOldOwnerElementId()
        {
            return oldOwnerElementId;
        }

        public void SetOldOwnerElementId(int value)
        {
            oldOwnerElementId = value;
        }
    }

    /// <summary>
    /// A connector of an element: where it sits, which way it points, its size and shape, and
    /// what it is connected to (a connected connector id below 0 means open).
    /// </summary>
    public class NSConnector
    {
        private Point3D origin;

        private int ownerElementId;

        private int connectedConnectorId;

        private int connectedOwnerElementId;

        private Vector3D direction;

        private double diameter;

        private int connectorId;

        private NSConnectorType shape;

        private bool used;

        private int connectionType;

        public NSConnector()
        {
        }

        /// <summary>A copy of the other connector.</summary>
        public NSConnector(NSConnector other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            origin = other.origin;
            ownerElementId = other.ownerElementId;
            connectedConnectorId = other.connectedConnectorId;
            connectedOwnerElementId = other.connectedOwnerElementId;
            direction = other.direction;
            diameter = other.diameter;
            connectorId = other.connectorId;
            shape = other.shape;
            used = other.used;
            connectionType = other.connectionType;
            Height = other.Height;
            Width = other.Width;
            Radius = other.Radius;
        }

        public double Height { get; set; }

        public double Width { get; set; }

        public double Radius { get; set; }

        /// <summary>Where the connector sits (DTONodeLocation.Origin).</summary>
        public Point3D GetOrigin()
        {
            return origin;
        }

        public void SetOrigin(Point3D value)
        {
            origin = value;
        }

        /// <summary>The id of the element the connector belongs to (DTONodeLocation.OwnerElementId).</summary>
        public int GetOwnerElementId()
        {
            return ownerElementId;
        }

        public void SetOwnerElementId(int value)
        {
            ownerElementId = value;
        }

        /// <summary>The id of the connector this one is connected to; below 0 when it is open.</summary>
        public int GetConnectedConnectorId()
        {
            return connectedConnectorId;
        }

        public void SetConnectedConnectorId(int value)
        {
            connectedConnectorId = value;
        }

        /// <summary>The id of the element the connected connector belongs to.</summary>
        public int GetConnectedOwnerElementId()
        {
            return connectedOwnerElementId;
        }

        public void SetConnectedOwnerElementId(int value)
        {
            connectedOwnerElementId = value;
        }

        /// <summary>The way the connector points (DTONodeLocation.Direction).</summary>
        public Vector3D GetDirection()
        {
            return direction;
        }

        public void SetDirection(Vector3D value)
        {
            direction = value;
        }

        /// <summary>The diameter of a round connector (DTONodeConnectorData.Diameter).</summary>
        public double GetDiameter()
        {
            return diameter;
        }

        public void SetDiameter(double value)
        {
            diameter = value;
        }

        /// <summary>The connector's own id; a connected connector names its partner by it.</summary>
        public int GetConnectorId()
        {
            return connectorId;
        }

        public void SetConnectorId(int value)
        {
            connectorId = value;
        }

        /// <summary>Round or rectangular.</summary>
        public NSConnectorType GetShape()
        {
            return shape;
        }

        public void SetShape(NSConnectorType value)
        {
            shape = value;
        }

        /// <summary>Whether the connector takes part in building nodes.</summary>
        public bool IsUsed()
        {
            return used;
        }

        public void SetUsed(bool value)
        {
            used = value;
        }

        /// <summary>The connection type (DTONodeConnectorData.ConnectionType).</summary>
        public int GetConnectionType()
        {
            return connectionType;
        }

        public void SetConnectionType(int value)
        {
            connectionType = value;
        }
    }

    /// <summary>Splits two crossing runs at their crossing (CurveSplitting.CurveSplitter does it).</summary>
    public interface ICurveSplitter
    {
        List<NSElement> SplitAtIntersection(NSCurve a, NSCurve b);
    }

    /// <summary>
    /// Builds the nodes to solve from the elements around them (NodeProviders.DtoNodeBuilder does it). No
    /// caller reaches a member through this type, so none is declared.
    /// </summary>
    public interface INodeBuilder
    {
    }

    /// <summary>The geometry checks the node solver makes on points and directions.</summary>
    public static class NodeSolverGeometry
    {
        public static class ToleranceChecks
        {
            /// <summary>
            /// How far apart two points or directions may be and still count as the same: the
            /// tolerance the run splitter uses for "lies on the segment".
            /// </summary>
            private const double Tolerance = 0.000001;

            /// <summary>The distance between the two points.</summary>
            public static double Distance(Point3D a, Point3D b)
            {
                return (b - a).Length;
            }

            /// <summary>Whether the two points are the same within the tolerance.</summary>
            public static bool IsAlmostEqual(Point3D a, Point3D b)
            {
                return (b - a).Length < Tolerance;
            }

            /// <summary>Whether the two directions are the same within the tolerance.</summary>
            public static bool IsAlmostEqual(Vector3D a, Vector3D b)
            {
                return (b - a).Length < Tolerance;
            }
        }
    }
}
