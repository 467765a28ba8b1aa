// Plain stand-in for the Revit API (Revit can't be had here): the smaller geometry objects an
// element's geometry can hold (mesh, point, polyline, profile). Values are kept as set.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Mesh : GeometryObject
    {
        public IList<XYZ> Vertices { get; } = new List<XYZ>();
    }

    public class Point : GeometryObject
    {
        private Point(XYZ coord) { Coord = coord; }

        public static Point Create(XYZ coord) => new Point(coord);

        public XYZ Coord { get; }
    }

    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> coordinates;

        private PolyLine(IEnumerable<XYZ> coordinates) { this.coordinates = new List<XYZ>(coordinates); }

        public static PolyLine Create(IList<XYZ> coordinates) => new PolyLine(coordinates);

        public IList<XYZ> GetCoordinates() => new List<XYZ>(coordinates);
    }

    public class Profile : GeometryObject
    {
        public CurveArray Curves { get; } = new CurveArray();
    }
}
