// Plain stand-in for the Revit API (Revit can't be had here): family solid/void forms, sketches,
// sketch planes, curve arrays and model/symbolic/detail curves. Forms and curves keep what is set
// on them; nothing is regenerated.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CurveArray : IEnumerable
    {
        private readonly List<Curve> curves = new List<Curve>();

        public int Size => curves.Count;
        public bool IsEmpty => curves.Count == 0;
        public Curve this[int index] => curves[index];

        public void Append(Curve curve) => curves.Add(curve);

        public CurveArray CreateTransformed(Transform transform, bool reverse)
        {
            var result = new CurveArray();
            for (int i = 0; i < curves.Count; i++)
            {
                result.Append(curves[reverse ? curves.Count - 1 - i : i].CreateTransformed(transform));
            }
            return result;
        }

        public IEnumerator GetEnumerator() => curves.GetEnumerator();
    }

    public class CurveArrArray : IEnumerable
    {
        private readonly List<CurveArray> arrays = new List<CurveArray>();

        public int Size => arrays.Count;
        public bool IsEmpty => arrays.Count == 0;
        public CurveArray this[int index] => arrays[index];

        public void Append(CurveArray array) => arrays.Add(array);

        public IEnumerator GetEnumerator() => arrays.GetEnumerator();
    }

    public class SketchPlane : Element
    {
        private readonly Plane plane;

        private SketchPlane(Document document, Plane plane) : base(document) { this.plane = plane; }

        public static SketchPlane Create(Document document, Plane plane) => new SketchPlane(document, plane);

        public Plane GetPlane() => plane;
    }

    public class Sketch : Element
    {
        public CurveArrArray Profile { get; set; } = new CurveArrArray();
        public SketchPlane SketchPlane { get; set; }
    }

    public enum ProfilePlaneLocation
    {
        Start = 0,
        Middle = 1,
        End = 2
    }

    public class SweepProfile
    {
        public CurveArrArray Profile { get; set; } = new CurveArrArray();
        public SketchPlane SketchPlane { get; set; }
    }

    public class FamilySymbolProfile : SweepProfile
    {
    }

    public class CurveLoopsProfile : SweepProfile
    {
    }

    public class GenericForm : Element
    {
        public GenericForm() { }
        public GenericForm(Document document) : base(document) { }

        public bool IsSolid { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class Extrusion : GenericForm
    {
        public Sketch Sketch { get; set; }
        public double StartOffset { get; set; }
        public double EndOffset { get; set; }
    }

    public class Blend : GenericForm
    {
        public Sketch BottomSketch { get; set; }
        public Sketch TopSketch { get; set; }
        public CurveArray BottomProfile { get; set; } = new CurveArray();
        public CurveArray TopProfile { get; set; } = new CurveArray();
        public double BottomOffset { get; set; }
        public double TopOffset { get; set; }
    }

    public class Sweep : GenericForm
    {
        public Sketch PathSketch { get; set; }
        public Sketch ProfileSketch { get; set; }
    }

    public class SweptBlend : GenericForm
    {
        public Sketch PathSketch { get; set; }
        public Sketch BottomSketch { get; set; }
        public Sketch TopSketch { get; set; }
    }

    public class Revolution : GenericForm
    {
        public Sketch Sketch { get; set; }
        public ModelCurve Axis { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
    }

    public class Form : GenericForm
    {
    }

    public class CurveElement : Element
    {
        public CurveElement() { }
        public CurveElement(Document document) : base(document) { }

        public Curve GeometryCurve { get; set; }
        public SketchPlane SketchPlane { get; set; }
        public Element LineStyle { get; set; }
    }

    public class ModelCurve : CurveElement
    {
    }

    public class SymbolicCurve : CurveElement
    {
    }

    public class DetailCurve : CurveElement
    {
    }

    public class DetailLine : DetailCurve
    {
        public ElementType CurveElementType { get; set; }
    }

    public enum FamilyHostingBehavior
    {
        None = 0,
        Face = 1,
        Use_2020_2021_Hosting_Behavior = 2
    }
}
