using Autodesk.Revit.DB;

namespace PlPlacer.ReferencePlanes
{
    /// <summary>
    /// Reference Plane config of a family without hosting behaviour
    /// </summary>
    public class SingleLevelReferencePlaneConfig : ReferencePlaneConfig
    {
        /// <summary>
        /// Its references run from the Level to the Reference Plane, in that order.
        /// </summary>
        private Autodesk.Revit.DB.Dimension _dimension;

        /// <summary>
        /// Dimension between the Level and the Reference Plane
        /// </summary>
        public Autodesk.Revit.DB.Dimension GetDimension()
        {
            // Set once by the manager after the references were checked.
            return _dimension;
        }
        /// <summary>
        /// Dimension between the Level and the Reference Plane
        /// </summary>
        public void SetDimension(Autodesk.Revit.DB.Dimension dimension)
        {
            _dimension = dimension;
        }
    }
}
