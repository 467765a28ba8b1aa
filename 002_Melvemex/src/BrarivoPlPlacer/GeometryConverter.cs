using Autodesk.Revit.DB;
using System.Windows.Media.Media3D;

namespace BrarivoPlPlacer
{
    /// <summary>
    /// Converts the node solver's points (DTO) into Revit points. The DTO keeps Revit's internal
    /// units, so the coordinates are copied as they are (as the solver's bounding-box code does).
    /// </summary>
    internal static class GeometryConverter
    {
        public static XYZ ToXyz(Point3D point)
        {
            return new XYZ(point.X, point.Y, point.Z);
        }

        public static Point3D ToDtoPoint(XYZ point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        public static Vector3D ToDtoVector(XYZ vector)
        {
            return new Vector3D(vector.X, vector.Y, vector.Z);
        }
    }
}
