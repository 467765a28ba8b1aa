/*
 * Holds one hit on a Revit face, which may lie in a linked model, and gives its reference, point
 * and local frame in host-model terms. Callers set the face, the link instance and the
 * intersection result through the setters. The getters then derive values whose form depends on
 * whether a link instance is set. The frame is built once and cached, so all three inputs should
 * be set before GetFaceFrame is first called.
 */
namespace PipePlacer
{
    using System.Runtime.CompilerServices;

    public class FaceHit
    {
        // Fields
        private Autodesk.Revit.DB.Face face;
        private Autodesk.Revit.DB.RevitLinkInstance linkInstance;
        private Autodesk.Revit.DB.IntersectionResult intersection;
        /// <summary>
        /// Null until GetFaceFrame first succeeds; after that it is never rebuilt, even if a setter
        /// changes the face, link or intersection.
        /// </summary>
        private FaceFrame faceFrame;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Autodesk.Revit.DB.Face GetFace()
        {
            return this.face;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetFace(Autodesk.Revit.DB.Face value)
        {
            this.face = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Autodesk.Revit.DB.RevitLinkInstance GetLinkInstance()
        {
            return this.linkInstance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetLinkInstance(Autodesk.Revit.DB.RevitLinkInstance value)
        {
            this.linkInstance = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Autodesk.Revit.DB.Reference GetReference()
        {
            // Without a link, the face's own reference is returned. With a link, it is wrapped by
            // CreateLinkReference so it can be used from the host document. Both branches need the
            // face to be set.
            bool flag = (object)this.GetLinkInstance() == null;
            Autodesk.Revit.DB.Reference result;
            if (flag)
            {
                result = this.GetFace().Reference;
            }
            else
            {
                result = this.GetFace().Reference.CreateLinkReference(this.GetLinkInstance());
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Autodesk.Revit.DB.IntersectionResult GetIntersection()
        {
            return this.intersection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetIntersection(Autodesk.Revit.DB.IntersectionResult value)
        {
            this.intersection = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Autodesk.Revit.DB.XYZ GetPoint()
        {
            // A linked hit point is in the link's coordinates, and the link transform maps it into
            // host space. For example, with a link shifted by (10,0,0), the point (1,2,3) becomes
            // (11,2,3).
            bool flag = (object)this.GetLinkInstance() == null;
            Autodesk.Revit.DB.XYZ result;
            if (flag)
            {
                result = this.GetIntersection().XYZPoint;
            }
            else
            {
                result = this.GetLinkInstance().GetTransform().OfPoint(this.GetIntersection().XYZPoint);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public FaceFrame GetFaceFrame()
        {
            // If the face or intersection is missing, nothing is built and the current cache,
            // possibly null, is returned.
            bool flag = this.faceFrame == null && this.GetFace() != null && (object)this.GetIntersection() != null;
            if (flag)
            {
                // The frame is evaluated at the hit's UV parameters on the face, in the face's
                // own model; a linked model's frame is then mapped into host space, as GetPoint is.
                Autodesk.Revit.DB.UV uVPoint = this.GetIntersection().UVPoint;
                this.faceFrame = FaceFrameHelper.Create(this.GetFace(), uVPoint);
                if ((object)this.GetLinkInstance() != null)
                {
                    Autodesk.Revit.DB.Transform transform = this.GetLinkInstance().GetTransform();
                    // OfPoint applies the link's translation to the origin. OfVector applies only
                    // its rotation, so the axes and normal keep their directions.
                    this.faceFrame = new FaceFrame(transform.OfPoint(this.faceFrame.Origin), transform.OfVector(this.faceFrame.BasisX), transform.OfVector(this.faceFrame.BasisY), transform.OfVector(this.faceFrame.Normal));
                }
            }
            return this.faceFrame;
        }

        // Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FaceHit()
        {
            AssemblyGuard.Instance.Verify();
        }
    }

}
