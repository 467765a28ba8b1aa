// Plain stand-in for the Revit API (Revit can't be had here): geometry options, solids and the
// geometry element an element hands out. Values are kept as set.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Options
    {
        public bool ComputeReferences { get; set; }
    }

    public class FaceArray : List<Face>
    {
    }

    public class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
    }

    public class GeometryElement : List<GeometryObject>
    {
    }
}
