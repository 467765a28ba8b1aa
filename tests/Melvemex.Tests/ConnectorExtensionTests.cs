using Autodesk.Revit.DB;
using RevitModelTools;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Connector shape matching, facing-connector intersection and moving an element onto a connector.</summary>
    public class ConnectorExtensionTests
    {
        private static Connector At(XYZ origin, XYZ basisZ, Element owner = null)
        {
            var frame = new Transform(Transform.Identity) { Origin = origin, BasisX = XYZ.BasisY, BasisZ = basisZ };
            return new Connector { Origin = origin, CoordinateSystem = frame, Owner = owner };
        }

        [Fact]
        public void RoundConnectorsCompareRadiusOnlyWithinTolerance()
        {
            Connector a = At(XYZ.Zero, XYZ.BasisX);
            a.Radius = 1; a.Width = 5;
            Connector b = At(XYZ.Zero, XYZ.BasisX);
            b.Radius = 1.005; b.Width = 9;

            Assert.True(a.SameTypeAndShape(b));
            b.Radius = 1.05;
            Assert.False(a.SameTypeAndShape(b));
            b.Shape = ConnectorProfileType.Rectangular;
            Assert.False(a.SameTypeAndShape(b));
        }

        [Fact]
        public void FacingConnectorsMeetAtOnePointAndDivergingOnesAtNone()
        {
            XYZ hit = At(XYZ.Zero, XYZ.BasisX).GetOppositeIntersectionPoint(At(new XYZ(4, 2, 0), -XYZ.BasisY));

            Assert.True(hit.IsAlmostEqualTo(new XYZ(4, 0, 0)));
            Assert.Null(At(XYZ.Zero, -XYZ.BasisX).GetOppositeIntersectionPoint(At(new XYZ(4, 2, 0), XYZ.BasisY)));
        }

        [Fact]
        public void MoveByConnectorTurnsTheOwnerToFaceTheTargetThenMovesItOnto()
        {
            var owner = new Element { Location = new LocationPoint { Point = XYZ.Zero } };
            Connector connector = At(XYZ.BasisX, XYZ.BasisX, owner);

            connector.MoveByConnector(At(new XYZ(5, 5, 0), XYZ.BasisX));

            // turned half round about the connector, so the owner lies beyond it, then shifted by (4,5,0)
            Assert.True(((LocationPoint)owner.Location).Point.IsAlmostEqualTo(new XYZ(6, 5, 0)));
        }
    }
}
