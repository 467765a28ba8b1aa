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

        /// <summary>False for planes only annotation may be drawn on (e.g. of a view).</summary>
        public bool IsSuitableForModelElements { get; set; } = true;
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

    public class CurveLoopsProfile : SweepProfile
    {
    }

    /// <summary>Elements that can be joined into one geometry combination.</summary>
    public class CombinableElement : Element
    {
        public CombinableElement() { }
        public CombinableElement(Document document) : base(document) { }
    }

    public class CombinableElementArray : IEnumerable
    {
        private readonly List<CombinableElement> items = new List<CombinableElement>();

        public int Size => items.Count;
        public CombinableElement this[int index] => items[index];

        public void Append(CombinableElement item) => items.Add(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Solids and voids joined: the voids cut the solids.</summary>
    public class GeomCombination : CombinableElement
    {
        public GeomCombination(Document document, IEnumerable<CombinableElement> members) : base(document)
        {
            AllMembers = new List<CombinableElement>(members);
        }

        public IList<CombinableElement> AllMembers { get; }
    }

    public class ModelCurveArray : IEnumerable
    {
        private readonly List<ModelCurve> items = new List<ModelCurve>();

        public int Size => items.Count;
        public ModelCurve this[int index] => items[index];

        public void Append(ModelCurve item) => items.Add(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class GenericForm : CombinableElement
    {
        public GenericForm() { }
        public GenericForm(Document document) : base(document) { }

        public bool IsSolid { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class Extrusion : GenericForm
    {
        public Extrusion() { }
        public Extrusion(Document document) : base(document) { }

        public Sketch Sketch { get; set; }
        public double StartOffset { get; set; }
        public double EndOffset { get; set; }
    }

    public class Blend : GenericForm
    {
        public Blend() { }
        public Blend(Document document) : base(document) { }

        public Sketch BottomSketch { get; set; }
        public Sketch TopSketch { get; set; }
        public CurveArrArray BottomProfile { get; set; } = new CurveArrArray();
        public CurveArrArray TopProfile { get; set; } = new CurveArrArray();
        public double BottomOffset { get; set; }
        public double TopOffset { get; set; }
    }

    public class Sweep : GenericForm
    {
        public Sweep() { }
        public Sweep(Document document) : base(document) { }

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
        public Revolution() { }
        public Revolution(Document document) : base(document) { }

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
        public ModelCurve() { }
        public ModelCurve(Document document) : base(document) { }
    }

    public class SymbolicCurve : CurveElement
    {
        public SymbolicCurve() { }
        public SymbolicCurve(Document document) : base(document) { }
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
