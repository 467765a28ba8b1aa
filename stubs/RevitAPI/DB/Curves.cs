// Plain stand-in for the Revit API (Revit can't be had here): Curve and Line.
// Line evaluation, projection, line-line intersection and transformation written from first principles.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class Curve : GeometryObject
    {
        public abstract bool IsBound { get; }
        public virtual bool IsCyclic => false;

        /// <summary>The parameter period of a cyclic curve.</summary>
        public virtual double Period => throw new Autodesk.Revit.Exceptions.InvalidOperationException("The curve is not cyclic.");
        public abstract double Length { get; }
        public virtual double ApproximateLength => Length;

        /// <summary>End point 0 or 1 of a bound curve.</summary>
        public abstract XYZ GetEndPoint(int index);

        /// <summary>Point at <paramref name="parameter"/>; normalized parameters run from 0 to 1 along a bound curve.</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);

        public abstract Curve CreateTransformed(Transform transform);

        /// <summary>Nearest point on the curve.</summary>
        public abstract IntersectionResult Project(XYZ point);

        public double Distance(XYZ point) => Project(point).Distance;

        /// <summary>
        /// Lines only: one result where the lines meet at a point (Overlap); collinear lines that
        /// share a stretch give Overlap with no results; otherwise Disjoint.
        /// </summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = null;
            Line a = this as Line;
            Line b = curve as Line;
            if (a == null || b == null)
            {
                throw new NotSupportedException("The stand-in intersects lines only.");
            }
            const double tol = 1.0e-9;
            XYZ w0 = a.Origin - b.Origin;
            double cos = a.Direction.DotProduct(b.Direction);
            double denom = 1 - cos * cos;
            if (denom < tol)
            {
                // Parallel: only collinear lines whose parameter ranges meet overlap.
                XYZ offset = b.Origin - a.Origin;
                if ((offset - a.Direction * offset.DotProduct(a.Direction)).GetLength() > tol)
                {
                    return SetComparisonResult.Disjoint;
                }
                double p0 = (b.Origin - a.Origin).DotProduct(a.Direction);
                double p1 = p0 + cos * b.Length;
                double lo = Math.Min(p0, p1), hi = Math.Max(p0, p1);
                return hi >= -tol && lo <= a.Length + tol ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
            }
            double d = a.Direction.DotProduct(w0);
            double e = b.Direction.DotProduct(w0);
            double s = (cos * e - d) / denom;
            double t = (e - cos * d) / denom;
            XYZ pa = a.Evaluate(s, false);
            if (pa.DistanceTo(b.Evaluate(t, false)) > 1.0e-6 || s < -tol || s > a.Length + tol || t < -tol || t > b.Length + tol)
            {
                return SetComparisonResult.Disjoint;
            }
            resultArray = new IntersectionResultArray();
            resultArray.Append(new IntersectionResult { XYZPoint = pa, Parameter = s });
            return SetComparisonResult.Overlap;
        }

        /// <summary>
        /// Point (Origin), first derivative (BasisX), second derivative (BasisY) and their cross
        /// product (BasisZ) at <paramref name="parameter"/>.
        /// </summary>
        public abstract Transform ComputeDerivatives(double parameter, bool normalized);

        internal static Transform Frame(XYZ point, XYZ first, XYZ second)
        {
            Transform frame = new Transform(Transform.Identity);
            frame.Origin = point;
            frame.BasisX = first;
            frame.BasisY = second;
            frame.BasisZ = first.CrossProduct(second);
            return frame;
        }
    }

    public class Line : Curve
    {
        private readonly XYZ origin;
        private readonly XYZ direction;
        private readonly double length;
        private readonly bool isBound;

        private Line(XYZ origin, XYZ direction, double length, bool isBound)
        {
            this.origin = origin;
            this.direction = direction;
            this.length = length;
            this.isBound = isBound;
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            double length = endpoint1.DistanceTo(endpoint2);
            if (length < 1.0e-9)
            {
                throw new Autodesk.Revit.Exceptions.ArgumentsInconsistentException("The points are too close to make a line.");
            }
            return new Line(endpoint1, (endpoint2 - endpoint1) / length, length, true);
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction) =>
            new Line(origin, direction.Normalize(), double.PositiveInfinity, false);

        public XYZ Origin => origin;
        public XYZ Direction => direction;

        public override bool IsBound => isBound;
        public override double Length => length;

        public override XYZ GetEndPoint(int index)
        {
            if (!isBound)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("An unbound line has no end points.");
            }
            switch (index)
            {
                case 0: return origin;
                case 1: return origin + direction * length;
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        public override XYZ Evaluate(double parameter, bool normalized) =>
            origin + direction * (normalized && isBound ? parameter * length : parameter);

        public override Curve CreateTransformed(Transform transform)
        {
            if (isBound)
            {
                return CreateBound(transform.OfPoint(GetEndPoint(0)), transform.OfPoint(GetEndPoint(1)));
            }
            return CreateUnbound(transform.OfPoint(origin), transform.OfVector(direction));
        }

        public override Transform ComputeDerivatives(double parameter, bool normalized) =>
            Frame(Evaluate(parameter, normalized), normalized && isBound ? direction * length : direction, XYZ.Zero);

        public override IntersectionResult Project(XYZ point)
        {
            double t = (point - origin).DotProduct(direction);
            if (isBound)
            {
                t = Math.Max(0, Math.Min(length, t));
            }
            XYZ nearest = origin + direction * t;
            return new IntersectionResult { XYZPoint = nearest, Parameter = t, Distance = nearest.DistanceTo(point) };
        }
    }
}
