// Plain stand-in for the Revit API (Revit can't be had here): Arc, a bound circular arc.
// Evaluation, projection and the three construction forms written from first principles; raw
// parameters are angles in radians from the arc's X direction towards its Y direction.
using System;

namespace Autodesk.Revit.DB
{
    public class Arc : Curve
    {
        private readonly double startAngle;
        private readonly double endAngle;

        private Arc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            if (radius <= 0)
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The radius must be positive.");
            }
            if (endAngle <= startAngle)
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The end angle must be greater than the start angle.");
            }
            Center = center;
            Radius = radius;
            XDirection = xAxis.Normalize();
            YDirection = yAxis.Normalize();
            Normal = XDirection.CrossProduct(YDirection).Normalize();
            this.startAngle = startAngle;
            this.endAngle = endAngle;
        }

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc(center, radius, startAngle, endAngle, xAxis, yAxis);

        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) =>
            new Arc(plane.Origin, radius, startAngle, endAngle, plane.XVec, plane.YVec);

        /// <summary>The arc from <paramref name="end0"/> through <paramref name="pointOnArc"/> to <paramref name="end1"/>.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ u = end1 - end0;
            XYZ v = pointOnArc - end0;
            XYZ w = u.CrossProduct(v);
            if (w.GetLength() < 1.0e-9)
            {
                throw new Autodesk.Revit.Exceptions.ArgumentsInconsistentException("The points are on one line.");
            }
            XYZ center = end0 + (v * u.DotProduct(u) - u * v.DotProduct(v)).CrossProduct(w) / (2 * w.DotProduct(w));
            double radius = end0.DistanceTo(center);
            XYZ x = (end0 - center).Normalize();
            XYZ normal = w.Normalize();
            XYZ y = normal.CrossProduct(x);
            double through = AngleOf(pointOnArc - center, x, y);
            double end = AngleOf(end1 - center, x, y);
            if (through > end)
            {
                // The point lies on the other way round: turn the other way.
                y = y.Negate();
                end = AngleOf(end1 - center, x, y);
            }
            return new Arc(center, radius, 0, end, x, y);
        }

        private static double AngleOf(XYZ direction, XYZ x, XYZ y)
        {
            double angle = Math.Atan2(direction.DotProduct(y), direction.DotProduct(x));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ Normal { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }

        public override bool IsBound => true;
        public override bool IsCyclic => true;
        public override double Period => 2 * Math.PI;
        public override double Length => Radius * (endAngle - startAngle);

        public override XYZ GetEndPoint(int index)
        {
            switch (index)
            {
                case 0: return PointAt(startAngle);
                case 1: return PointAt(endAngle);
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        private double AngleAt(double parameter, bool normalized) =>
            normalized ? startAngle + parameter * (endAngle - startAngle) : parameter;

        private XYZ PointAt(double angle) =>
            Center + (XDirection * Math.Cos(angle) + YDirection * Math.Sin(angle)) * Radius;

        public override XYZ Evaluate(double parameter, bool normalized) => PointAt(AngleAt(parameter, normalized));

        public override Transform ComputeDerivatives(double parameter, bool normalized)
        {
            double angle = AngleAt(parameter, normalized);
            double scale = normalized ? endAngle - startAngle : 1.0;
            XYZ first = (YDirection * Math.Cos(angle) - XDirection * Math.Sin(angle)) * (Radius * scale);
            XYZ second = (XDirection * Math.Cos(angle) + YDirection * Math.Sin(angle)) * (-Radius * scale * scale);
            return Frame(PointAt(angle), first, second);
        }

        public override Curve CreateTransformed(Transform transform) =>
            new Arc(transform.OfPoint(Center), Radius, startAngle, endAngle, transform.OfVector(XDirection), transform.OfVector(YDirection));

        public override IntersectionResult Project(XYZ point)
        {
            XYZ d = point - Center;
            double angle = Math.Atan2(d.DotProduct(YDirection), d.DotProduct(XDirection));
            while (angle < startAngle) angle += 2 * Math.PI;
            while (angle > startAngle + 2 * Math.PI) angle -= 2 * Math.PI;
            if (angle > endAngle)
            {
                // Outside the arc: the nearer end point.
                angle = PointAt(startAngle).DistanceTo(point) <= PointAt(endAngle).DistanceTo(point) ? startAngle : endAngle;
            }
            XYZ nearest = PointAt(angle);
            return new IntersectionResult { XYZPoint = nearest, Parameter = angle, Distance = nearest.DistanceTo(point) };
        }
    }
}
