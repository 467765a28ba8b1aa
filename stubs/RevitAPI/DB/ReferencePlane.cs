// Plain stand-in for the Revit API (Revit can't be had here): ReferencePlane. The plane is the one
// through the bubble end with the stored normal.
namespace Autodesk.Revit.DB
{
    public class ReferencePlane : Element
    {
        public ReferencePlane() { }
        public ReferencePlane(Document document) : base(document) { }

        /// <summary>Revit names an unnamed reference plane with the empty text.</summary>
        public override string Name { get; set; } = string.Empty;

        public XYZ BubbleEnd { get; set; } = XYZ.Zero;
        public XYZ FreeEnd { get; set; } = XYZ.BasisX;
        public XYZ Normal { get; set; } = XYZ.BasisZ;

        public Plane GetPlane() => Plane.CreateByNormalAndOrigin(Normal, BubbleEnd);
    }
}
