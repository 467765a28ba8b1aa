// Written from its callers (ConnectorExtensions): no declaration of RotateElementXYZ is in the tree.
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class ElementRotationExtensions
    {
        /// <summary>
        /// Rotates the element by <paramref name="angle"/> (radians) about the axis through
        /// <paramref name="point"/> along <paramref name="axis"/>; false when its location can't turn.
        /// </summary>
        public static bool RotateElementXYZ(this Element element, XYZ point, XYZ axis, double angle)
        {
            return element.Location != null && element.Location.Rotate(Line.CreateUnbound(point, axis), angle);
        }
    }
}
