namespace PipePlacer
{
    /// <summary>
    /// Local frame of a face at a hit point: the point, the two surface directions and the normal.
    /// </summary>
    public class FaceFrame
    {
        public FaceFrame(Autodesk.Revit.DB.XYZ origin, Autodesk.Revit.DB.XYZ basisX, Autodesk.Revit.DB.XYZ basisY, Autodesk.Revit.DB.XYZ normal)
        {
            this.Origin = origin;
            this.BasisX = basisX;
            this.BasisY = basisY;
            this.Normal = normal;
        }

        public Autodesk.Revit.DB.XYZ Origin { get; }

        public Autodesk.Revit.DB.XYZ BasisX { get; }

        public Autodesk.Revit.DB.XYZ BasisY { get; }

        public Autodesk.Revit.DB.XYZ Normal { get; }
    }

    public static class FaceFrameHelper
    {
        /// <summary>
        /// Builds the frame from the face's derivatives at the given surface point; the surface
        /// directions are normalised.
        /// </summary>
        public static FaceFrame Create(Autodesk.Revit.DB.Face face, Autodesk.Revit.DB.UV point)
        {
            Autodesk.Revit.DB.Transform derivatives = face.ComputeDerivatives(point);
            return new FaceFrame(derivatives.Origin, derivatives.BasisX.Normalize(), derivatives.BasisY.Normalize(), face.ComputeNormal(point));
        }
    }
}
