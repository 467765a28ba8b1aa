using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>A point projected onto one face of a host: the face and the projection result.</summary>
    public class FaceProjection
    {
        private Face face;

        private IntersectionResult projection;

        private RevitLinkInstance linkInstance;

        public void SetFace(Face value)
        {
            face = value;
        }

        public void SetProjection(IntersectionResult value)
        {
            projection = value;
        }

        public IntersectionResult GetProjection() => projection;

        /// <summary>The link instance whose document the face belongs to (the projection is in its coordinates).</summary>
        public void SetLinkInstance(RevitLinkInstance value)
        {
            linkInstance = value;
        }
    }
}
