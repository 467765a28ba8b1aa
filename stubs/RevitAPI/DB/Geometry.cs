// Plain stand-in for the Revit API (Revit can't be had here): geometry base types, Plane and
// IntersectionResult(Array). Plane arithmetic written from first principles.
using System;

namespace Autodesk.Revit.DB
{
    public class GeometryObject
    {
    }

    public class Surface : GeometryObject
    {
    }

    public class Plane : Surface
    {
        private Plane(XYZ origin, XYZ xVec, XYZ yVec, XYZ normal)
        {
            Origin = origin;
            XVec = xVec;
            YVec = yVec;
            Normal = normal;
        }

        public XYZ Origin { get; }
        public XYZ Normal { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            XYZ n = normal.Normalize();
            // Any unit vector perpendicular to the normal serves as the X direction.
            XYZ helper = Math.Abs(n.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX;
            XYZ x = helper.CrossProduct(n).Normalize();
            XYZ y = n.CrossProduct(x);
            return new Plane(origin, x, y, n);
        }

        public static Plane CreateByOriginAndBasis(XYZ origin, XYZ basisX, XYZ basisY) =>
            new Plane(origin, basisX, basisY, basisX.CrossProduct(basisY).Normalize());
    }

    public class IntersectionResult
    {
        public XYZ XYZPoint { get; set; }
        public UV UVPoint { get; set; }
        public double Parameter { get; set; }
        public double Distance { get; set; }
    }

    public class IntersectionResultArray
    {
        private readonly System.Collections.Generic.List<IntersectionResult> results = new System.Collections.Generic.List<IntersectionResult>();

        public int Size => results.Count;

        public bool IsEmpty => results.Count == 0;

        public IntersectionResult get_Item(int index) => results[index];

        /// <summary>Same as get_Item (named apart so that the two can stand side by side, as in Revit).</summary>
        [System.Runtime.CompilerServices.IndexerName("Item_")]
        public IntersectionResult this[int index] => results[index];

        public void Append(IntersectionResult result) => results.Add(result);
    }

    public enum SetComparisonResult
    {
        Overlap,
        Disjoint,
        BothEmpty,
    }
}
