using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitModelTools;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The core Revit extensions (KOHIDOJ…) that run on the Revit API stand-in.</summary>
    public class RevitCoreExtensionsTests
    {
        [Fact]
        public void DeepCopy_GivesANewBoxWithTheSameCornersAndOrigin()
        {
            var box = new BoundingBoxXYZ { Min = new XYZ(1, 2, 3), Max = new XYZ(4, 5, 6) };
            box.Transform.Origin = new XYZ(7, 8, 9);

            BoundingBoxXYZ copy = box.DeepCopy();

            Assert.NotSame(box, copy);
            Assert.NotSame(box.Min, copy.Min);
            Assert.True(copy.Min.IsAlmostEqualTo(box.Min) && copy.Max.IsAlmostEqualTo(box.Max));
            Assert.True(copy.Transform.Origin.IsAlmostEqualTo(new XYZ(7, 8, 9)));
        }

        [Fact]
        public void IsMultiCategory_OnlyForTheMultiCategoryBuiltInCategory()
        {
            var document = new Document();
            var multi = new Family(document) { FamilyCategory = new Category { Id = new ElementId((BuiltInCategory)(-2000150)) } };
            var walls = new Family(document) { FamilyCategory = new Category { Id = new ElementId(BuiltInCategory.OST_Walls) } };
            var none = new Family(document);

            Assert.True(multi.IsMultiCategory());
            Assert.False(walls.IsMultiCategory());
            Assert.False(none.IsMultiCategory());
        }

        [Fact]
        public void GetLevel_IsTheLevelOfTheElement_AndNullWithoutOne()
        {
            var document = new Document();
            var level = new Level(document);
            var placed = new Element(document) { LevelId = level.Id };
            var unplaced = new Element(document);

            Assert.Same(level, placed.Id.GetLevel(document));
            Assert.Null(unplaced.Id.GetLevel(document));
            Assert.Null(((ElementId)null).GetLevel(document));
        }

        [Fact]
        public void ConvertSymbol_RunsOnlyTheFirstConverterThatTakesTheSymbol()
        {
            var document = new Document();
            var original = new FamilySymbol(document);
            var skipped = new Converter(takes: false, document);
            var first = new Converter(takes: true, document);
            var second = new Converter(takes: true, document);
            SymbolConverterRegistry registry = SymbolConverterRegistry.Instance();
            registry.Clear();
            registry.AddRange(new[] { skipped, first, second });

            FamilySymbol symbol = original;
            registry.ConvertSymbol(null, document, ref symbol);
            registry.Clear();

            Assert.Equal(new[] { 0, 1, 0 }, new[] { skipped.Converted, first.Converted, second.Converted });
            Assert.Same(first.Result, symbol);
        }

        private sealed class Converter : IFamilyConverter
        {
            private readonly bool takes;

            public Converter(bool takes, Document document)
            {
                this.takes = takes;
                Result = new FamilySymbol(document);
            }

            public int Converted { get; private set; }

            public FamilySymbol Result { get; }

            public bool CanConvert(FamilySymbol item) => takes;

            public void Convert(UIApplication application, Document document, ref FamilySymbol symbol)
            {
                Converted++;
                symbol = Result;
            }
        }
    }
}
