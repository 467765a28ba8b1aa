// Plain stand-in for the Revit API (Revit can't be had here): faces, references and link
// instances. A planar face evaluates its derivatives and normal from first principles.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element)
        {
            ElementId = element?.Id ?? ElementId.InvalidElementId;
        }

        public ElementId ElementId { get; }
        public ElementId LinkedElementId { get; private set; } = ElementId.InvalidElementId;

        /// <summary>Where the reference was hit, in model coordinates; null unless set (as for a picked reference).</summary>
        public XYZ GlobalPoint { get; set; }

        /// <summary>A reference to the same thing seen through the link instance.</summary>
        public Reference CreateLinkReference(RevitLinkInstance revitLinkInstance) =>
            new Reference(revitLinkInstance) { LinkedElementId = ElementId };

        /// <summary>The geometry (face, edge...) of the element the reference points to; null unless set.</summary>
        public GeometryObject GeometryObject { get; set; }

        /// <summary>Revit's stable text form ("uniqueId:index:TYPE/surface") as set; unset, the element's unique id.</summary>
        public string StableRepresentation { get; set; }

        public string ConvertToStableRepresentation(Document document) =>
            StableRepresentation ?? document.GetElement(ElementId)?.UniqueId ?? string.Empty;
    }

    public abstract class Face : GeometryObject
    {
        public Reference Reference { get; set; }
        public double Area { get; set; }

        /// <summary>Point and first derivatives (BasisX, BasisY) at the surface point, with the normal as BasisZ.</summary>
        public abstract Transform ComputeDerivatives(UV point);

        public abstract XYZ ComputeNormal(UV point);

        /// <summary>Projection of the point onto the face, or null when it falls outside the face.</summary>
        public abstract IntersectionResult Project(XYZ point);
    }

    public class PlanarFace : Face
    {
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ XVector { get; set; } = XYZ.BasisX;
        public XYZ YVector { get; set; } = XYZ.BasisY;
        public XYZ FaceNormal => XVector.CrossProduct(YVector).Normalize();

        public override Transform ComputeDerivatives(UV point)
        {
            Transform derivatives = Transform.Identity;
            derivatives.Origin = Origin + XVector * point.U + YVector * point.V;
            derivatives.BasisX = XVector;
            derivatives.BasisY = YVector;
            derivatives.BasisZ = FaceNormal;
            return derivatives;
        }

        public override XYZ ComputeNormal(UV point) => FaceNormal;

        /// <summary>Foot of the perpendicular from the point (the stand-in's planar face is unbounded).</summary>
        public override IntersectionResult Project(XYZ point)
        {
            XYZ offset = point - Origin;
            double u = offset.DotProduct(XVector) / XVector.DotProduct(XVector);
            double v = offset.DotProduct(YVector) / YVector.DotProduct(YVector);
            XYZ foot = Origin + XVector * u + YVector * v;
            return new IntersectionResult { XYZPoint = foot, UVPoint = new UV(u, v), Distance = point.DistanceTo(foot) };
        }
    }

    public class Instance : Element
    {
        public Instance() { }
        public Instance(Document document) : base(document) { }

        public Transform Transform { get; set; } = Transform.Identity;

        public Transform GetTransform() => Transform;
    }

    public class RevitLinkType : ElementType
    {
        public RevitLinkType() { }
        public RevitLinkType(Document document) : base(document) { }

        /// <summary>Where the linked model is read from (as set).</summary>
        public ExternalFileReference ExternalFileReference { get; set; }

        public ExternalFileReference GetExternalFileReference() => ExternalFileReference;
    }

    /// <summary>A reference to a file outside the document (a linked model); keeps its path.</summary>
    public class ExternalFileReference
    {
        public ExternalFileReference(ModelPath path)
        {
            Path = path;
        }

        public ModelPath Path { get; }

        public ModelPath GetAbsolutePath() => Path;
    }

    public class RevitLinkInstance : Instance
    {
        public RevitLinkInstance() { }
        public RevitLinkInstance(Document document) : base(document) { }

        public Document LinkDocument { get; set; }

        public Document GetLinkDocument() => LinkDocument;
    }
}
