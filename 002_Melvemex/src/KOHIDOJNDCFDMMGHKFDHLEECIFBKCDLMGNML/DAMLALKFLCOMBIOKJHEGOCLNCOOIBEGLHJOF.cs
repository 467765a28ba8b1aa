using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>Point helpers of the geometry extensions.</summary>
    public static class DAMLALKFLCOMBIOKJHEGOCLNCOOIBEGLHJOF
    {
        /// <summary>A new point with the same coordinates (a deep copy of the point).</summary>
        public static XYZ DLHKKMAAKLAOBPFHANJLAOIKAKIHABIEJCPD(XYZ point) => new XYZ(point.X, point.Y, point.Z);
    }
}
