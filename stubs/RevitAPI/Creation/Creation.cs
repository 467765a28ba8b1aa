// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.Creation.
namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public Autodesk.Revit.DB.TypeBinding NewTypeBinding() => new Autodesk.Revit.DB.TypeBinding();
        public Autodesk.Revit.DB.TypeBinding NewTypeBinding(Autodesk.Revit.DB.CategorySet categorySet) => new Autodesk.Revit.DB.TypeBinding { Categories = categorySet };
        public Autodesk.Revit.DB.InstanceBinding NewInstanceBinding() => new Autodesk.Revit.DB.InstanceBinding();
        public Autodesk.Revit.DB.InstanceBinding NewInstanceBinding(Autodesk.Revit.DB.CategorySet categorySet) => new Autodesk.Revit.DB.InstanceBinding { Categories = categorySet };

        public Autodesk.Revit.DB.CurveLoopsProfile NewCurveLoopsProfile(Autodesk.Revit.DB.CurveArrArray profile) =>
            new Autodesk.Revit.DB.CurveLoopsProfile { Profile = profile };
    }

    /// <summary>The project document's factory; it makes what a family factory makes, on its document.</summary>
    public class Document : FamilyItemFactory
    {
        public Document(Autodesk.Revit.DB.Document document) : base(document) { }

        /// <summary>An instance of the active family symbol at the location, on the level.</summary>
        public Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(Autodesk.Revit.DB.XYZ location, Autodesk.Revit.DB.FamilySymbol symbol, Autodesk.Revit.DB.Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            Autodesk.Revit.DB.Document target = symbol.Document;
            if (!target.IsModifiable || !symbol.IsActive)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The document is not modifiable or the symbol is not active.");
            }
            var instance = new Autodesk.Revit.DB.FamilyInstance(target) { Symbol = symbol, TypeId = symbol.Id, Category = symbol.Category, LevelId = level == null ? Autodesk.Revit.DB.ElementId.InvalidElementId : level.Id, Location = new Autodesk.Revit.DB.LocationPoint { Point = location } };
            return instance;
        }
    }

    public class FamilyItemFactory
    {
        private readonly Autodesk.Revit.DB.Document document;

        public FamilyItemFactory() { }

        /// <summary>A factory that adds what it makes to <paramref name="document"/>.</summary>
        public FamilyItemFactory(Autodesk.Revit.DB.Document document) { this.document = document; }

        public Autodesk.Revit.DB.ModelCurve NewModelCurve(Autodesk.Revit.DB.Curve geometryCurve, Autodesk.Revit.DB.SketchPlane sketchPlane) =>
            new Autodesk.Revit.DB.ModelCurve(Modifiable()) { GeometryCurve = geometryCurve, SketchPlane = sketchPlane };

        public Autodesk.Revit.DB.SymbolicCurve NewSymbolicCurve(Autodesk.Revit.DB.Curve geometryCurve, Autodesk.Revit.DB.SketchPlane sketchPlane) =>
            new Autodesk.Revit.DB.SymbolicCurve(Modifiable()) { GeometryCurve = geometryCurve, SketchPlane = sketchPlane };

        /// <summary>The plane through the bubble end, spanning to the free end, cut along <paramref name="cutVec"/>.</summary>
        public Autodesk.Revit.DB.ReferencePlane NewReferencePlane(Autodesk.Revit.DB.XYZ bubbleEnd, Autodesk.Revit.DB.XYZ freeEnd, Autodesk.Revit.DB.XYZ cutVec, Autodesk.Revit.DB.View pView) =>
            new Autodesk.Revit.DB.ReferencePlane(Modifiable())
            {
                BubbleEnd = bubbleEnd,
                FreeEnd = freeEnd,
                Normal = (freeEnd - bubbleEnd).CrossProduct(cutVec).Normalize(),
                OwnerViewId = pView == null ? Autodesk.Revit.DB.ElementId.InvalidElementId : pView.Id
            };

        public Autodesk.Revit.DB.ModelCurveArray NewModelCurveArray(Autodesk.Revit.DB.CurveArray geometryCurveArray, Autodesk.Revit.DB.SketchPlane sketchPlane)
        {
            var result = new Autodesk.Revit.DB.ModelCurveArray();
            foreach (Autodesk.Revit.DB.Curve curve in geometryCurveArray)
            {
                result.Append(NewModelCurve(curve, sketchPlane));
            }
            return result;
        }

        public Autodesk.Revit.DB.Extrusion NewExtrusion(bool isSolid, Autodesk.Revit.DB.CurveArrArray profile, Autodesk.Revit.DB.SketchPlane sketchPlane, double end) =>
            new Autodesk.Revit.DB.Extrusion(Modifiable()) { IsSolid = isSolid, Sketch = Sketch(profile, sketchPlane), StartOffset = 0, EndOffset = end };

        /// <summary>The top profile's offset is its height above the sketch plane.</summary>
        public Autodesk.Revit.DB.Blend NewBlend(bool isSolid, Autodesk.Revit.DB.CurveArray topProfile, Autodesk.Revit.DB.CurveArray baseProfile, Autodesk.Revit.DB.SketchPlane sketchPlane)
        {
            Autodesk.Revit.DB.Plane plane = sketchPlane.GetPlane();
            double topOffset = topProfile.Size == 0 ? 0 : (topProfile[0].GetEndPoint(0) - plane.Origin).DotProduct(plane.Normal);
            return new Autodesk.Revit.DB.Blend(Modifiable())
            {
                IsSolid = isSolid,
                BottomSketch = Sketch(Loops(baseProfile), sketchPlane),
                TopSketch = Sketch(Loops(topProfile), sketchPlane),
                BottomProfile = Loops(baseProfile),
                TopProfile = Loops(topProfile),
                BottomOffset = 0,
                TopOffset = topOffset
            };
        }

        public Autodesk.Revit.DB.Revolution NewRevolution(bool isSolid, Autodesk.Revit.DB.CurveArrArray profiles, Autodesk.Revit.DB.SketchPlane sketchPlane, Autodesk.Revit.DB.Line axis, double startAngle, double endAngle)
        {
            Autodesk.Revit.DB.Document target = Modifiable();
            return new Autodesk.Revit.DB.Revolution(target)
            {
                IsSolid = isSolid,
                Sketch = Sketch(profiles, sketchPlane),
                Axis = new Autodesk.Revit.DB.ModelCurve(target) { GeometryCurve = axis, SketchPlane = sketchPlane },
                StartAngle = startAngle,
                EndAngle = endAngle
            };
        }

        /// <summary>
        /// The profile's sketch plane is normal to the path curve at the chosen index, at its
        /// start, middle or end.
        /// </summary>
        public Autodesk.Revit.DB.Sweep NewSweep(bool isSolid, Autodesk.Revit.DB.CurveArray path, Autodesk.Revit.DB.SketchPlane pathPlane, Autodesk.Revit.DB.SweepProfile profile, int profileLocationCurveIndex, Autodesk.Revit.DB.ProfilePlaneLocation profilePlaneLocation)
        {
            Autodesk.Revit.DB.Document target = Modifiable();
            double at = profilePlaneLocation == Autodesk.Revit.DB.ProfilePlaneLocation.Start ? 0 : profilePlaneLocation == Autodesk.Revit.DB.ProfilePlaneLocation.Middle ? 0.5 : 1;
            Autodesk.Revit.DB.Transform frame = path[profileLocationCurveIndex].ComputeDerivatives(at, true);
            Autodesk.Revit.DB.SketchPlane profilePlane = Autodesk.Revit.DB.SketchPlane.Create(target, Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(frame.BasisX, frame.Origin));
            return new Autodesk.Revit.DB.Sweep(target)
            {
                IsSolid = isSolid,
                PathSketch = Sketch(Loops(path), pathPlane),
                ProfileSketch = Sketch(profile.Profile, profilePlane)
            };
        }

        private static Autodesk.Revit.DB.Sketch Sketch(Autodesk.Revit.DB.CurveArrArray profile, Autodesk.Revit.DB.SketchPlane sketchPlane) =>
            new Autodesk.Revit.DB.Sketch { Profile = profile, SketchPlane = sketchPlane };

        private static Autodesk.Revit.DB.CurveArrArray Loops(Autodesk.Revit.DB.CurveArray loop)
        {
            var loops = new Autodesk.Revit.DB.CurveArrArray();
            loops.Append(loop);
            return loops;
        }

        /// <summary>As in Revit, elements are made only inside an open transaction.</summary>
        private Autodesk.Revit.DB.Document Modifiable()
        {
            if (document == null || !document.IsModifiable)
            {
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is not modifiable.");
            }
            return document;
        }
    }
}
