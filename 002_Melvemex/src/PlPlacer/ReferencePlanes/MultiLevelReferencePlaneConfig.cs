using Autodesk.Revit.DB;

namespace PlPlacer.ReferencePlanes
{
    /// <summary>
    /// Reference Plane config of a hosted family
    /// </summary>
    public class MultiLevelReferencePlaneConfig : ReferencePlaneConfig
    {
        /// <summary>
        /// The first generic form of a face-hosted family; other hosted behaviours leave the
        /// configuration without it.
        /// </summary>
        private Autodesk.Revit.DB.Extrusion _extrusion;

        /// <summary>
        /// Dimension between the lowest Level and the Extrusion
        /// </summary>
        private Dimension _levelDimension;

        /// <summary>
        /// Dimension between the Reference Plane and the Extrusion
        /// </summary>
        private Dimension _planeDimension;


        /// <summary>
        /// Matched by id so the extrusion is treated as part of the setup.
        /// </summary>
        public Autodesk.Revit.DB.Extrusion GetExtrusion()
        {
            return _extrusion;
        }
        public void SetExtrusion(Autodesk.Revit.DB.Extrusion extrusion)
        {
            _extrusion = extrusion;
        }
        /// <summary>
        /// Second dimension by element id; its references run level then extrusion.
        /// </summary>
        public Autodesk.Revit.DB.Dimension GetLevelDimension()
        {
            return _levelDimension;
        }
        public void SetLevelDimension(Autodesk.Revit.DB.Dimension dimension)
        {
            _levelDimension = dimension;
        }
        /// <summary>
        /// First dimension by element id; its references run plane then extrusion.
        /// </summary>
        public Autodesk.Revit.DB.Dimension GetPlaneDimension()
        {
            return _planeDimension;
        }
        public void SetPlaneDimension(Autodesk.Revit.DB.Dimension dimension)
        {
            _planeDimension = dimension;
        }
    }
}
