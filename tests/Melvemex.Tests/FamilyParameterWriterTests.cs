using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DocumentFamilies;
using Melvemex.Autorouting.TL;
using PlPlacer.FamilyLoading;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// Place a product: when a family loader makes a fitting's or type-based content's family, it writes the
    /// content's values into the new family document's current type through FamilyParameterWriter (FamilyLoaderBase),
    /// each value to the family parameter that the definition under the value's GUID names.
    /// </summary>
    public class FamilyParameterWriterTests
    {
        private static TLOParameterDefinition Text(string name) =>
            new TLOParameterDefinition(Guid.NewGuid(), name, Guid.Empty, null, default(Melvemex.Revit.Utils.RevitDefinitions.ParameterGroup),
                default(Melvemex.Revit.Utils.RevitDefinitions.ParameterType), default(Melvemex.MepSchema.Enums.UnitType), default(Melvemex.Revit.Utils.RevitDefinitions.ParameterScope),
                Melvemex.MepSchema.Enums.ParameterValueColumnPlacement.Value);

        [Fact]
        public void ContentValues_GoToTheFamilyParametersTheirDefinitionsName_InTheCurrentType()
        {
            var familyDocument = new Document { IsFamilyDocument = true, FamilyManager = new FamilyManager() };
            FamilyType other = familyDocument.FamilyManager.NewType("Other");
            FamilyType current = familyDocument.FamilyManager.NewType("Coupling 110");
            familyDocument.FamilyManager.CurrentType = current;
            FamilyParameter article = familyDocument.FamilyManager.AddParameter("Article", BuiltInParameterGroup.INVALID, ParameterType.Text, false);
            FamilyParameter series = familyDocument.FamilyManager.AddParameter("Series", BuiltInParameterGroup.INVALID, ParameterType.Text, false);
            TLOParameterDefinition articleDefinition = Text("Article"), seriesDefinition = Text("Series");
            var definitions = new Dictionary<Guid, TLOParameterDefinition>
            {
                { articleDefinition.MepSchemaPropertyDefinitionGuid, articleDefinition },
                { seriesDefinition.MepSchemaPropertyDefinitionGuid, seriesDefinition }
            };
            var content = new TLOParametersContent(new Dictionary<Guid, object> { { articleDefinition.MepSchemaPropertyDefinitionGuid, "4711" } }, new List<TLOLookupTable>());

            new FamilyParameterWriter(new TemporaryFamilyFileProvider(familyDocument)).SetParameterValues(familyDocument, definitions, content);

            Assert.Equal("4711", current.AsString(article));
            Assert.False(current.HasValue(series));
            Assert.False(other.HasValue(article));
        }
    }
}
