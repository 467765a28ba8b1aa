// Plain stand-in for the Revit API (Revit can't be had here): geometry options, solids and the
// geometry element an element hands out. Values are kept as set.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Options
    {
        public bool ComputeReferences { get; set; }
    }

    public class FaceArray : List<Face>
    {
    }

    public class EdgeArray : List<Edge>
    {
    }

    public class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
        public EdgeArray Edges { get; } = new EdgeArray();
        public double Volume { get; set; }

        /// <summary>The total area of the solid's faces.</summary>
        public double SurfaceArea => Faces.Sum(face => face.Area);
    }

    public class GeometryElement : List<GeometryObject>
    {
    }
}
