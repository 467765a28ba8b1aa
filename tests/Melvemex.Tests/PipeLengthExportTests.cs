using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using ExportPipeLengthPlugin;
using ExportPipeLengthPlugin.Command;
using Melvemex.MiriNor.Shared.Revit.DA;
using Shared.Revit.Common;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The pipe-length export: runs of equal diameter are grouped and each element gets the run's id and data.</summary>
    public class PipeLengthExportTests
    {
        private static readonly Guid[] Written =
        {
            ParameterTemplate.Jsonstring, ParameterTemplate.ArticleType, ParameterTemplate.PipeDiameter, ParameterTemplate.PipeSystem,
            ParameterTemplate.AdditionalProductLenght, ParameterTemplate.ProductLenght, ParameterTemplate.Gtin, ParameterTemplate.ArticleNr,
            ParameterTemplate.ProductType, ParameterTemplate.ArticleDescription, ParameterTemplate.TotalLength
        };

        private static void Add(Element element, Definition definition, StorageType type, object value = null)
        {
            var parameter = new Parameter(definition, type) { Element = element };
            if (value is double d) parameter.Set(d);
            if (value is string s) parameter.Set(s);
            element.Parameters.Insert(parameter);
        }

        private static readonly Guid[] Lengths = { ParameterTemplate.PipeDiameter, ParameterTemplate.ProductLenght, ParameterTemplate.AdditionalProductLenght, ParameterTemplate.TotalLength };

        private static void AddShared(Element element, Guid guid, object value = null) =>
            Add(element, new ExternalDefinition { GUID = guid }, Array.IndexOf(Lengths, guid) >= 0 ? StorageType.Double : StorageType.String, value);

        private static void AddBuiltIn(Element element, BuiltInParameter id, StorageType type, object value) =>
            Add(element, new InternalDefinition { BuiltInParameter = id }, type, value);

        private static void Prepare(Element element, BuiltInCategory category, ElementType type)
        {
            element.Category = new Category { Id = new ElementId(category) };
            element.TypeId = type.Id;
            foreach (var guid in Written)
                AddShared(element, guid);
        }

        private static Connector Connector(Element owner, ConnectorManager manager, double radius)
        {
            var connector = new Connector { Owner = owner, ConnectorManager = manager, Radius = radius };
            manager.Connectors.Insert(connector);
            return connector;
        }

        private static Pipe Pipe(Document doc, PipeType type, double length, double diameter)
        {
            var pipe = new Pipe(doc) { PipeType = type };
            Prepare(pipe, BuiltInCategory.OST_PipeCurves, type);
            AddBuiltIn(pipe, BuiltInParameter.CURVE_ELEM_LENGTH, StorageType.Double, length);
            AddBuiltIn(pipe, BuiltInParameter.RBS_PIPE_DIAMETER_PARAM, StorageType.Double, diameter);
            return pipe;
        }

        private static string Text(Element element, Guid guid) => element.get_Parameter(guid).AsString();

        [Fact]
        public void RunOfEqualDiameterGetsOneIdAndTheFittingsArticleDataWhileLoneElementsNeedTheBlacklist()
        {
            var doc = new Document();
            var pipeType = new PipeType(doc);
            AddBuiltIn(pipeType, BuiltInParameter.PART_FAMILY_NAME_PARAM, StorageType.String, "Steel pipe");
            var symbol = new FamilySymbol(doc);
            AddBuiltIn(symbol, BuiltInParameter.PART_FAMILY_NAME_PARAM, StorageType.String, "Elbow");
            AddShared(symbol, ParameterTemplate.ProductType, "Press line");

            // pipe 2 ft -- elbow (0.5 ft) -- pipe 0.78084 ft, all 0.1 ft across; a wider pipe hangs on the elbow's third end
            var first = Pipe(doc, pipeType, 2.0, 0.1);
            var second = Pipe(doc, pipeType, 0.78084, 0.1);
            var wide = Pipe(doc, pipeType, 4.0, 0.2);
            var lone = Pipe(doc, pipeType, 1.0, 0.3);
            var elbow = new FamilyInstance(doc) { Symbol = symbol };
            elbow.MEPModel = new MEPModel { ConnectorManager = new ConnectorManager(elbow) };
            Prepare(elbow, BuiltInCategory.OST_PipeFitting, symbol);
            elbow.get_Parameter(ParameterTemplate.TotalLength).Set(0.5);
            elbow.get_Parameter(ParameterTemplate.Gtin).Set("4001234567890");
            elbow.get_Parameter(ParameterTemplate.ArticleNr).Set("A-100");
            Connector(elbow, elbow.MEPModel.ConnectorManager, 0.05).ConnectTo(Connector(first, first.ConnectorManager, 0.05));
            Connector(elbow, elbow.MEPModel.ConnectorManager, 0.05).ConnectTo(Connector(second, second.ConnectorManager, 0.05));
            Connector(elbow, elbow.MEPModel.ConnectorManager, 0.1).ConnectTo(Connector(wide, wide.ConnectorManager, 0.1));

            var command = new ExportPipeLengthCommand(doc, new Builder(), new RevitDataAdapter(new[] { lone.Id }));
            command.Prepare(true, new List<string> { "elbow", "STEEL PIPE" });

            string runId = Text(first, ParameterTemplate.Jsonstring);
            Assert.StartsWith("L1000+", runId);
            Assert.Equal(runId, Text(second, ParameterTemplate.Jsonstring));
            Assert.Equal(runId, Text(elbow, ParameterTemplate.Jsonstring));
            Assert.Equal(3.28084, first.get_Parameter(ParameterTemplate.AdditionalProductLenght).AsDouble(), 6);
            Assert.Equal(2.0, first.get_Parameter(ParameterTemplate.ProductLenght).AsDouble());
            Assert.Equal(0.1, elbow.get_Parameter(ParameterTemplate.PipeDiameter).AsDouble(), 9);
            // pipes take the article data of the run's fitting
            Assert.Equal("4001234567890", Text(second, ParameterTemplate.Gtin));
            Assert.Equal("A-100", Text(first, ParameterTemplate.ArticleNr));
            Assert.Equal("Press line", Text(first, ParameterTemplate.ProductType));

            // the wider pipe is alone and not blacklisted, so it is left; the blacklisted one gets its own id
            Assert.Null(Text(wide, ParameterTemplate.Jsonstring));
            Assert.StartsWith("L305+", Text(lone, ParameterTemplate.Jsonstring));
        }
    }
}
