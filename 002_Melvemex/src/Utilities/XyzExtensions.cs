using Autodesk.Revit.DB;

namespace Utilities
{
    /// <summary>
    /// Converts points between millimetres and the model's internal unit, the foot.
    /// </summary>
    public static class XyzExtensions
    {
        public static XYZ ToModelUnits(XYZ point) => point / 304.8;

        public static XYZ FromModelUnits(XYZ point) => point * 304.8;
    }
}
