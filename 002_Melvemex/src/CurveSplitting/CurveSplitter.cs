using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using NodeSolverModel;

namespace CurveSplitting
{
    public class CurveSplitter : ICurveSplitter
    {
        private int startValue = -3000;

        public List<NSElement> SplitAtIntersection
            (NSCurve a, NSCurve b)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (b == null) throw new ArgumentNullException("b");
            var result = new List<NSElement>();
            Point3D? intersectionPoint = GetIntersectionPoint(a.GetStart(),
                a.GetEnd(), b.GetStart(),
                b.GetEnd());
            if (!intersectionPoint.HasValue)
            {
                // When the runs do not cross, nothing is split and no input run is returned.
                return new List<NSElement>();
            }
            Boolean aInbPstart =
                IsPointOnSegment(a.GetStart(),
                    a.GetEnd(), intersectionPoint.Value);
            Boolean aInbPend =
                IsPointOnSegment(b.GetStart(),
                    b.GetEnd(), intersectionPoint.Value);
            // Checks a's fittings against a clearance based on b's value. The next line does the
            // reverse.
            Boolean bIna = IsFarFromFittings(a, b, intersectionPoint.Value);
            Boolean aInb = IsFarFromFittings(b, a, intersectionPoint.Value);
            // When both runs contain the point and each is clear of the other's fittings, both are
            // split into four pieces. When only one side qualifies, only that run is split and the
            // other is passed through unchanged. Otherwise the list comes back empty.
            if (aInbPstart && aInbPend && bIna && aInb)
            {
                Tuple<NSCurve, NSCurve> cutA =
                    SplitCurveAt(a, intersectionPoint.Value);
                Tuple<NSCurve, NSCurve> cutB =
                    SplitCurveAt(b, intersectionPoint.Value);
                result.Add(cutA.Item1);
                result.Add(cutA.Item2);
                result.Add(cutB.Item1);
                result.Add(cutB.Item2);
            }
            else if (aInbPstart && bIna)
            {
                Tuple<NSCurve, NSCurve> cutA =
                    SplitCurveAt(a, intersectionPoint.Value);
                result.Add(cutA.Item1);
                result.Add(cutA.Item2);
                result.Add(b);
            }
            else if (aInbPend && aInb)
            {
                Tuple<NSCurve, NSCurve> cutB =
                    SplitCurveAt(b, intersectionPoint.Value);
                result.Add(cutB.Item1);
                result.Add(cutB.Item2);
                result.Add(a);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the value from a to c plus the value from c to b matches the value
        /// from a to b within 0.000001. For distances, this means c lies on segment a-b, endpoints
        /// included.
        /// </summary>
        public Boolean IsPointOnSegment(Point3D a, Point3D b, Point3D c)
        {
            double distanceAA
                = NodeSolverGeometry.ToleranceChecks.Distance(a,
                    b);
            double distanceAB
                = NodeSolverGeometry.ToleranceChecks.Distance(a,
                    c);
            double distanceBB
                = NodeSolverGeometry.ToleranceChecks.Distance(b,
                    c);
            Double allowError = Math.Abs(distanceAB + distanceBB - distanceAA);
            if (allowError < 0.000001)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds two new runs from a, each ending 7.62 short of the crossing. The first keeps a's
        /// start and a.Id. The second keeps a's end and gets the negated id, so the two pieces stay
        /// distinguishable.
        /// </summary>
        private Tuple<NSCurve, NSCurve> SplitCurveAt
            (NSCurve a, Point3D b)
        {
            var id = a.Id;
            NSCurve nsCurve1 = new NSCurve();
            nsCurve1.SetFlowpathType(a.GetFlowpathType());
            nsCurve1.ProductLine = a.ProductLine;
            nsCurve1.SetReplaceable(a.IsReplaceable());
            nsCurve1.Id = id;
            nsCurve1.SetStart(a.GetStart());
            nsCurve1.SetEnd(GetOffsetPoint(b,
                a.GetStart()));
            nsCurve1.SetLength(
                NodeSolverGeometry.ToleranceChecks.Distance(nsCurve1.GetStart(),
                    nsCurve1.GetEnd()));
            nsCurve1.SetDiameter(a.GetDiameter());
            nsCurve1.SetDirection(a.GetDirection());
            // The lambda matches the fitting at the kept end. First throws
            // InvalidOperationException if no fitting of a matches that end.
            NSConnector firstP2Point = new NSConnector(
                a.GetConnectors().First(_ => NodeSolverGeometry.ToleranceChecks.IsAlmostEqual(_.GetOrigin(), nsCurve1.GetStart())));
            firstP2Point.SetOwnerElementId(id);
            NSConnector endP = firstP2Point;
            // The copied end fitting goes in first, then a new fitting is placed at the cut end.
            nsCurve1.GetConnectors().Add(endP);
            nsCurve1.GetConnectors().Add(
                CreateEndPoint(endP, nsCurve1.GetEnd(),
                    nsCurve1.Id));
            nsCurve1.SetOldOwnerElementId(a.Id);
            // The sign flip assumes a.Id is nonzero. With an id of 0, both pieces would share the
            // same id.
            id = -1 * a.Id;
            NSCurve nsCurve2 = new NSCurve();
            nsCurve2.SetFlowpathType(a.GetFlowpathType());
            nsCurve2.ProductLine = a.ProductLine;
            // This reads from nsCurve1, not from a, so it depends on nsCurve1 having been set up
            // above.
            nsCurve2.SetReplaceable(nsCurve1.IsReplaceable());
            nsCurve2.Id = id;
            nsCurve2.SetEnd(a.GetEnd());
            nsCurve2.SetStart(GetOffsetPoint(b,
                a.GetEnd()));
            nsCurve2.SetLength(
                NodeSolverGeometry.ToleranceChecks.Distance(nsCurve2.GetStart(),
                    nsCurve2.GetEnd()));
            nsCurve2.SetDiameter(a.GetDiameter());
            nsCurve2.SetDirection(a.GetDirection());
            NSConnector firstP1Point = new NSConnector(
                a.GetConnectors().First(_ => NodeSolverGeometry.ToleranceChecks.IsAlmostEqual(_.GetOrigin(), nsCurve2.GetEnd())));
            firstP1Point.SetOwnerElementId(id);
            endP = firstP1Point;
            nsCurve2.GetConnectors().Add(endP);
            nsCurve2.GetConnectors().Add(
                CreateEndPoint(endP, nsCurve2.GetStart(),
                    nsCurve2.Id));
            nsCurve2.SetOldOwnerElementId(a.Id);
            return new Tuple<NSCurve, NSCurve>(nsCurve1,
                nsCurve2);
        }

        /// <summary>
        /// Clones the fitting p at newCenter for a cut end. The value from
        /// GetDirection is negated, and the
        /// GetConnectorId value is one higher than p's.
        /// </summary>
        private NSConnector CreateEndPoint
            (NSConnector p, Point3D newCenter, int sequence)
        {
            NSConnector np = new NSConnector();
            np.SetOrigin(newCenter);
            np.SetConnectedConnectorId(-1);
            np.SetConnectedOwnerElementId(-1);
            np.SetDirection(
                -1.0 * p.GetDirection());
            np.SetDiameter(p.GetDiameter());
            np.SetConnectedOwnerElementId(-1);
            // The +1 places the new fitting one step after the fitting it was copied from.
            np.SetConnectorId(p.GetConnectorId() + 1);
            np.SetShape(p.GetShape());
            np.SetUsed(true);
            np.Height = p.Height;
            np.Width = p.Width;
            np.SetOwnerElementId(sequence);
            np.Radius = p.Radius;
            np.SetConnectionType(p.GetConnectionType());
            return np;
        }

        /// <summary>
        /// Solves a + t*(b - a) = c + s*(d - c) by eliminating terms axis by axis, then returns the
        /// point at t on the first line. Example: a=(0,0,0), b=(10,0,0), c=(5,-5,0), d=(5,5,0)
        /// gives vec1Yr=100 and vec1Yp=50, so factor=0.5 and the result is (5,0,0).
        /// </summary>
        private Point3D? GetIntersectionPoint(Point3D a, Point3D b, Point3D c,
            Point3D d)
        {
            Vector3D vec1 = b - a;
            Vector3D vec2 = d - c;
            double vec1X = vec2.X;
            double vec1Xr = -1 * vec1.X;
            double vec1Xp = a.X - c.X;
            double vec1Y = vec2.Y;
            double vec1Yr = -1 * vec1.Y;
            double vec1Yp = a.Y - c.Y;
            double vec1Z = vec2.Z;
            double vec1Zr = -1 * vec1.Z;
            double vec1Zp = a.Z - c.Z;
            double r;
            if (Math.Abs(vec1Y) > 0.000001)
            {
                r = vec1X;
                vec1X *= vec1Y;
                vec1Xr *= vec1Y;
                vec1Xp *= vec1Y;
                vec1Yr *= r;
                vec1Yp *= r;
                vec1Yr -= vec1Xr;
                vec1Yp -= vec1Xp;
            }

            if (Math.Abs(vec1Z) > 0.000001)
            {
                r = vec1X;
                vec1Xr *= vec1Z;
                vec1Xp *= vec1Z;
                vec1Zr *= r;
                vec1Zp *= r;
                vec1Zr -= vec1Xr;
                vec1Zp -= vec1Xp;
            }

            if (Math.Abs(vec1Zr) > 0.000001)
            {
                r = vec1Yr;
                vec1Yr *= vec1Zr;
                vec1Yp *= vec1Zr;
                vec1Zp *= r;
                vec1Zp -= vec1Yp;
            }

            // A nonzero leftover in vec1Zp means the equations disagree, so the lines are skew. A
            // zero vec1Yr means they are parallel or a segment has no length. Either way there is
            // no single crossing.
            if (Math.Abs(vec1Zp) > 0.000001 || Math.Abs(vec1Yr) < 0.000001)
            {
                return null;
            }

            double factor = vec1Yp / vec1Yr;
            // This guards against a division that slips past the 0.000001 tolerance above.
            if (!(double.IsNaN(factor) || double.IsInfinity(factor)))
            {
                return new Point3D(a.X + vec1.X * factor, a.Y + vec1.Y * factor, a.Z + vec1.Z * factor);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Pulls the intersection point 7.62 back toward the old end. Example: intersection
        /// (20,0,0) and old end (0,0,0) give (12.38,0,0). When the two points coincide, the
        /// direction has no length and the result holds NaN.
        /// </summary>
        private Point3D GetOffsetPoint
            (Point3D cP1_IntersectionPoint, Point3D cP1_OldCenter)
        {
            var vec = cP1_IntersectionPoint - cP1_OldCenter;
            vec.Normalize();
            return cP1_IntersectionPoint - (7.620000000000001 * vec);
        }

        private Boolean IsFarFromFittings
            (NSCurve a, NSCurve b, Point3D intersectionPoint)
        {
            var firstInteractFittingAndIntersectionPoint = 
                a.GetConnectors().Select(_ => new { _, distance = NodeSolverGeometry.ToleranceChecks.Distance(_.GetOrigin(), intersectionPoint) }).OrderBy(_ => _.distance).Select(_ => _._).First();
            // The clearance is 1.5 times the other run's GetDiameter
            // value plus a fixed 8.4003686370625. Only the nearest fitting is tested, so one close
            // fitting is enough to block the split.
            if (NodeSolverGeometry.ToleranceChecks.Distance(intersectionPoint, firstInteractFittingAndIntersectionPoint.GetOrigin()) <= b.GetDiameter() * 1.5 + 8.4003686370625)
            {
                return false;
            }
            return true;
        }
    }
}
