using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Melvemex.NodeSolverCommon.Enums;

namespace Melvemex.Tools.NSHelper.DataContracts.NAEntities
{
    /// <summary>A selected element as the virtual-node search sees it: its connectors and product data.</summary>
    public class DTORegister
    {
        public int Id { get; set; }

        public List<DTOConnector> Connectors { get; set; } = new List<DTOConnector>();

        public bool IsCompatible { get; set; }

        public string ProductLine { get; set; }

        public string TypeComments { get; set; }
    }

    /// <summary>A pipe or duct: a register with its straight axis.</summary>
    public class DTOCurveRegister : DTORegister
    {
        public double Length { get; set; }

        public Point3D StartPoint { get; set; }

        public Point3D EndPoint { get; set; }

        public double Diameter { get; set; }

        public Vector3D Direction { get; set; }
    }

    /// <summary>A connector of a register; -1 marks a connected element or connector that is not there.</summary>
    public class DTOConnector
    {
        public int Id { get; set; }

        public int OwnerElementId { get; set; }

        public int ConnectedElementId { get; set; }

        public int ConnectedConnectorId { get; set; }

        public bool IsEnd { get; set; }

        public Point3D Origin { get; set; }

        public Vector3D Direction { get; set; }

        public NSConnectorType ConnectorType { get; set; }

        public int NominalDiameter { get; set; }

        public double Diameter { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public double Radius { get; set; }
    }
}
