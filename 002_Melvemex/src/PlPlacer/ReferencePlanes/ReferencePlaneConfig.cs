using Autodesk.Revit.DB;

namespace PlPlacer.ReferencePlanes
{
    /// <summary>
    /// Basic config for ReferencePlane
    /// </summary>
    public class ReferencePlaneConfig
    {
        /// <summary>
        /// The horizontal reference plane with the lowest element id that the dimensions tie to.
        /// </summary>
        private ReferencePlane _referencePlane;

        /// <summary>
        /// Level of the Default Reference Plane
        /// </summary>
        private Level _level;

        /// <summary>
        /// Shared by both configs; the manager compares element ids against it to tell setup
        /// elements apart.
        /// </summary>
        public ReferencePlane GetReferencePlane()
        {
            return _referencePlane;
        }
        public void SetReferencePlane(ReferencePlane referencePlane)
        {
            _referencePlane = referencePlane;
        }
        /// <summary>
        /// Level of the Default Reference Plane
        /// </summary>
        public Level Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
}
