using System;
using System.Collections.Generic;
using System.IO;
using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;
using Autodesk.Revit.DB;
using RevitModelTools;
using Xunit;

namespace Melvemex.Tests
{
    public class FamilyCopierTests
    {
        private static Document FamilyDocument()
        {
            Document document = new Document { IsFamilyDocument = true };
            document.FamilyCreate = new Autodesk.Revit.Creation.FamilyItemFactory(document);
            document.OwnerFamily = new Family(document) { FamilyCategory = new Category { Id = new ElementId(-2000151) } };
            return document;
        }

        private static FamilyCopyContext Context(Document source, Document target)
        {
            return new FamilyCopyContext(source, target,
                new FamilyDescription(source, new FamilyReferences(new ReferencePlane(source))),
                new FamilyDescription(target, new FamilyReferences(new ReferencePlane(target))));
        }

        [Fact]
        public void ReferencePlaneCopier_CreatesPlaneInTargetUnderFreeNameAndMapsIt()
        {
            Document source = FamilyDocument();
            Document target = FamilyDocument();
            ReferencePlane plane = new ReferencePlane(source) { Name = "Left", BubbleEnd = new XYZ(1, 0, 0), FreeEnd = new XYZ(1, 5, 0) };
            new ReferencePlane(target) { Name = "Left" };
            FamilyCopyContext context = Context(source, target);

            ReferencePlane copy = new ReferencePlaneCopier(context).Copy(plane);

            Assert.Same(target, copy.Document);
            Assert.Equal("Left（2）", copy.Name);
            Assert.Same(copy, context.GetIdMap().GetMappedElement(plane));
            Assert.False(target.IsModifiable);
        }

        [Fact]
        public void ModelCurveCopier_CopiesLineCurvesOnlyOntoTheirCopiedSketchPlane()
        {
            Document source = FamilyDocument();
            Document target = FamilyDocument();
            SketchPlane sketchPlane = SketchPlane.Create(source, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero));
            ModelCurve line = new ModelCurve(source) { GeometryCurve = Line.CreateBound(XYZ.Zero, XYZ.BasisX), SketchPlane = sketchPlane };
            line.Category = new Category { Id = new ElementId(BuiltInCategory.OST_Lines) };
            new ModelCurve(source) { GeometryCurve = Line.CreateBound(XYZ.Zero, XYZ.BasisY), SketchPlane = sketchPlane };
            FamilyCopyContext context = Context(source, target);

            ModelCurve copy = Assert.Single(new ModelCurveCopier(context).CopyAll());

            Assert.Same(target, copy.Document);
            Assert.Same(line.GeometryCurve, copy.GeometryCurve);
            Assert.Same(target, copy.SketchPlane.Document);
            Assert.Same(copy.SketchPlane, context.GetIdMap().GetMappedElement(sketchPlane));
            Assert.Empty(context.GetErrors());
        }

        [Fact]
        public void Copier_CopiesParameterValuesByNameAndElementIdsThroughTheIdMap()
        {
            Document source = FamilyDocument();
            Document target = FamilyDocument();
            ModelCurve curve = new ModelCurve(source);
            Element linked = new Element(source);
            Element linkedCopy = new Element(target);
            AddParameter(curve, "Comment", StorageType.String, "kept");
            AddParameter(curve, "Mapped", StorageType.ElementId, linked.Id);
            AddParameter(curve, "Unmapped", StorageType.ElementId, new ElementId(4711));
            AddParameter(curve, "Locked", StorageType.String, "new");
            FamilyCopyContext context = Context(source, target);
            context.GetIdMap().Register(linked.Id, linkedCopy.Id);

            ModelCurve copy = new CopierWithParameters(context).Copy(curve);

            Assert.Equal("kept", copy.LookupParameter("Comment").AsString());
            Assert.Equal(linkedCopy.Id, copy.LookupParameter("Mapped").AsElementId());
            Assert.Equal(ElementId.InvalidElementId, copy.LookupParameter("Unmapped").AsElementId());
            Assert.Equal("old", copy.LookupParameter("Locked").AsString());
        }

        private static void AddParameter(Element element, string name, StorageType type, object value)
        {
            Parameter parameter = new Parameter(new Definition { Name = name }, type);
            if (value is string text) parameter.Set(text);
            if (value is ElementId id) parameter.Set(id);
            element.Parameters.Insert(parameter);
        }

        /// <summary>
        /// A copier whose copies carry the same parameters as their source, as Revit's elements
        /// of one class do; "Locked" is read-only on the copy.
        /// </summary>
        private sealed class CopierWithParameters : MVVMSidV3.Data.Elements.ElementCopierBase<ModelCurve>
        {
            public CopierWithParameters(FamilyCopyContext a) : base(a) { }

            public override List<ModelCurve> CopyAll() => new List<ModelCurve>();

            public override ModelCurve Copy(ModelCurve a)
            {
                ModelCurve b = new ModelCurve(GetTargetDocument());
                foreach (Parameter parameter in a.Parameters)
                {
                    Parameter copy = new Parameter(new Definition { Name = parameter.Definition.Name }, parameter.StorageType);
                    if (parameter.Definition.Name == "Locked")
                    {
                        copy.Set("old");
                        copy.IsReadOnly = true;
                    }
                    b.Parameters.Insert(copy);
                }
                CopyParameterValues(a, b);
                return b;
            }
        }

        private static Extrusion DownwardExtrusion(Document source)
        {
            CurveArray loop = new CurveArray();
            loop.Append(Line.CreateBound(XYZ.Zero, XYZ.BasisX));
            loop.Append(Arc.Create(XYZ.BasisX, XYZ.Zero, new XYZ(0.5, 0.5, 0)));
            CurveArrArray profile = new CurveArrArray();
            profile.Append(loop);
            SketchPlane down = SketchPlane.Create(source, Plane.CreateByNormalAndOrigin(XYZ.BasisZ.Negate(), XYZ.Zero));
            return new Extrusion(source) { Sketch = new Sketch { Profile = profile, SketchPlane = down }, StartOffset = 1, EndOffset = 4 };
        }

        [Fact]
        public void GenericFormCopier_RebuildsExtrusionOnUpwardPlaneKeepingItsOffsets()
        {
            Document source = FamilyDocument();
            Document target = FamilyDocument();
            Extrusion extrusion = DownwardExtrusion(source);
            FamilyCopyContext context = Context(source, target);

            Extrusion copy = (Extrusion)new GenericFormCopier(context).Copy(extrusion);

            Assert.Same(target, copy.Document);
            Assert.Equal(1, copy.StartOffset);
            Assert.Equal(4, copy.EndOffset);
            Assert.True(copy.Sketch.SketchPlane.GetPlane().Normal.IsAlmostEqualTo(XYZ.BasisZ));
            Assert.Same(copy, context.GetIdMap().GetMappedElement(extrusion));
        }

        [Fact]
        public void IdMap_PairsLoneLevelsWhateverTheirNamesAndOtherwiseByExactName()
        {
            Document source = FamilyDocument();
            Document target = FamilyDocument();
            Level lone = new Level(source) { Name = "Ref. Level" };
            Level other = new Level(target) { Name = "Level 0" };
            Assert.Same(other, Context(source, target).GetIdMap().GetMappedElement(lone));

            Level upper = new Level(source) { Name = "Upper" };
            Level targetUpper = new Level(target) { Name = "Upper" };
            new Level(target) { Name = "upper" };
            ElementIdMap map = Context(source, target).GetIdMap();
            Assert.Same(targetUpper, map.GetMappedElement(upper));
            Assert.Null(map.GetMappedElement(lone));
        }

        [Fact]
        public void IdMap_KeepsAbsentLinksAbsent()
        {
            ElementIdMap map = Context(FamilyDocument(), FamilyDocument()).GetIdMap();

            Assert.Null(map.GetMappedId(null));
            Assert.Equal(ElementId.InvalidElementId, map.GetMappedId(ElementId.InvalidElementId));
            Assert.Null(map.GetMappedId(new ElementId(12345)));
        }

        [Fact]
        public void RoomFailuresPreprocessor_DeletesWarningsAndFailingElementsThenCommits()
        {
            Document document = new Document();
            Element failing = new Element(document);
            FailureMessageAccessor warning = new FailureMessageAccessor { Severity = FailureSeverity.Warning, DescriptionText = "w" };
            FailureMessageAccessor error = new FailureMessageAccessor { Severity = FailureSeverity.Error, DescriptionText = "e", FailingElementIds = new List<ElementId> { failing.Id } };
            FailuresAccessor accessor = new FailuresAccessor(document, new[] { warning, error });
            List<string> messages = new List<string>();

            FailureProcessingResult result = new RoomFailuresPreprocessor(messages).PreprocessFailures(accessor);

            Assert.Equal(FailureProcessingResult.ProceedWithCommit, result);
            Assert.Null(document.GetElement(failing.Id));
            Assert.DoesNotContain(warning, accessor.GetFailureMessages());
            Assert.Equal(2, messages.Count);
        }

        [Fact]
        public void FormCopier_CopiesAnExtrusionOnItsOwnSketchPlane_WhenTheHostingIsUnknown()
        {
            Document source = FamilyDocument();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rfa");
            source.SaveAs(path);
            SketchPlane plane = SketchPlane.Create(source, Plane.CreateByNormalAndOrigin(XYZ.BasisZ.Negate(), new XYZ(0, 0, 2)));
            new Extrusion(source) { Sketch = new Sketch { SketchPlane = plane }, StartOffset = 1, EndOffset = 4 };
            Document target = FamilyDocument();

            using (var copier = new FamilyFormCopier(new Autodesk.Revit.ApplicationServices.Application(), new FileInfo(path), target, false))
            {
                copier.Work();
                Assert.Empty(copier.Errors);
            }

            Extrusion copy = Assert.Single(ElementQueries.GetElementsOfClass<Extrusion>(target));
            Assert.True(copy.Sketch.SketchPlane.GetPlane().Normal.IsAlmostEqualTo(plane.GetPlane().Normal));
            Assert.True(copy.Sketch.SketchPlane.GetPlane().Origin.IsAlmostEqualTo(plane.GetPlane().Origin));
            Assert.Equal(new[] { 1.0, 4.0 }, new[] { copy.StartOffset, copy.EndOffset });
            File.Delete(path);
        }
    }
}
