using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Point helpers of the geometry extensions.</summary>
    public static class PointHelpers
    {
        /// <summary>A new point with the same coordinates (a deep copy of the point).</summary>
        public static XYZ Copy(XYZ point) => new XYZ(point.X, point.Y, point.Z);
    }
}
