// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Transform.
// An affine map x -> Origin + BasisX*x.X + BasisY*x.Y + BasisZ*x.Z, written from first principles.
using System;

namespace Autodesk.Revit.DB
{
    public class Transform
    {
        public Transform(Transform source)
        {
            Origin = source.Origin;
            BasisX = source.BasisX;
            BasisY = source.BasisY;
            BasisZ = source.BasisZ;
        }

        private Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
        {
            Origin = origin;
            BasisX = basisX;
            BasisY = basisY;
            BasisZ = basisZ;
        }

        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }

        public double Determinant => BasisX.TripleProduct(BasisY, BasisZ);

        public static Transform CreateTranslation(XYZ vector) =>
            new Transform(vector, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            XYZ k = axis.Normalize();
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            Func<XYZ, XYZ> rotate = v => v.Multiply(cos) + k.CrossProduct(v).Multiply(sin) + k.Multiply(k.DotProduct(v) * (1 - cos));
            Transform rotation = new Transform(XYZ.Zero, rotate(XYZ.BasisX), rotate(XYZ.BasisY), rotate(XYZ.BasisZ));
            rotation.Origin = origin - rotation.OfVector(origin);
            return rotation;
        }

        public XYZ OfVector(XYZ vector) => BasisX * vector.X + BasisY * vector.Y + BasisZ * vector.Z;

        public XYZ OfPoint(XYZ point) => Origin + OfVector(point);

        /// <summary>This transform applied after <paramref name="right"/>.</summary>
        public Transform Multiply(Transform right) =>
            new Transform(OfPoint(right.Origin), OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ));

        public static Transform operator *(Transform left, Transform right) => left.Multiply(right);

        public Transform Inverse
        {
            get
            {
                double det = Determinant;
                if (Math.Abs(det) < 1.0e-12)
                {
                    throw new InvalidOperationException("The transform is not invertible.");
                }
                // Rows of the inverse of the column matrix [BasisX BasisY BasisZ] are the cross products / det.
                XYZ r0 = BasisY.CrossProduct(BasisZ) / det;
                XYZ r1 = BasisZ.CrossProduct(BasisX) / det;
                XYZ r2 = BasisX.CrossProduct(BasisY) / det;
                XYZ bx = new XYZ(r0.X, r1.X, r2.X);
                XYZ by = new XYZ(r0.Y, r1.Y, r2.Y);
                XYZ bz = new XYZ(r0.Z, r1.Z, r2.Z);
                Transform inverse = new Transform(XYZ.Zero, bx, by, bz);
                inverse.Origin = -inverse.OfVector(Origin);
                return inverse;
            }
        }
    }
}
