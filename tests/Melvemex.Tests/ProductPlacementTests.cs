using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DocumentFamilies;
using ServiceLocation;
using RevitServices;
using Melvemex.Autorouting.TL;
using Melvemex.Platform.Container;
using PlPlacer.FamilyLoading;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// Place a product: before the placer inserts an instance of a fitting or type-based content the web service
    /// returned, the family type creator (AutoroutingFamilyPlacer over the family loader, built as the command setup
    /// CommandServiceInitializer.RegisterPlacementServices builds them) finds the content's family in the document of the Revit stand-in or makes it
    /// from its template and loads it. The placer's own entry and insertion routines take WPF types (the progress ring,
    /// Point3D, the selector view models) and the web API client's constructor a hidden media type, none of which can
    /// be had here, so the tests start from the content and end at the family type; the transition replacer the
    /// placer hands a reducer placed at a point to is tested on its own.
    /// </summary>
    public class ProductPlacementTests : IDisposable
    {
        private readonly global::PlPlacer.Placement.FamilyFileStore store = new global::PlPlacer.Placement.FamilyFileStore("placement-" + Guid.NewGuid().ToString("N"));
        private readonly string templates;
        private readonly Document document = new Document { Title = "Project" };
        private readonly Progress progress = new Progress();

        public ProductPlacementTests()
        {
            // The manufacturer templates: the module's folder in the family store's template folder.
            templates = Path.Combine(store.GetTemplateFolder(), "Module");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "Base.rft"), string.Empty);
            var registry = ServiceRegistryProvider.GetInstance();
            registry.Register(ContainerKeys.Default, typeof(PlacementProgress.IExtendedCircularProgressBarViewModel), progress);
            registry.Register(ContainerKeys.Default, typeof(global::PlPlacer.Download.IFamilyFileStore), store);
        }

        public void Dispose()
        {
            Directory.Delete(store.GetTemplateFolder(), true);
        }

        private static TLOFittingFamilyDefinition Definition(string familyName) =>
            new TLOFittingFamilyDefinition("Module", "Base", familyName, "Series", Guid.NewGuid(), new TLOProductline("Line", "en", DateTime.Today), null, new Dictionary<Guid, TLOParameterDefinition>());

        private static TLOParametersContent NoValues() => new TLOParametersContent(new Dictionary<Guid, object>(), new List<TLOLookupTable>());

        private IEnumerable<T> Elements<T>() where T : Element => new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();

        private static TLOFittingFamilyInstanceContent Coupling() =>
            new TLOFittingFamilyInstanceContent(new TLOFittingFamilyContent(NoValues(), Definition("Coupling 110")), new Dictionary<Guid, object>());

        /// <summary>The family type the placer inserts an instance of (PlaceFittingFamilyInstance, PlaceTypeBasedFamilyInstance).</summary>
        private FamilySymbol FamilyTypeFor(TLOFamilyContentBase content, string typeName)
        {
            var documentSettings = new TemporaryFamilyFileProvider(document);
            var documentContext = new DocumentFamilyServices(document, documentSettings);
            var helper = new FamilyLoadProgressMonitor();
            var familyLoader = new RevitFamilyLoader(new FamilyTemplateProvider(document), documentSettings, documentContext, helper);
            FamilyTypeCreation.IFamilyTypeCreator familyTypeCreator =
                new global::Placer.Autorouting.AutoroutingFamilyPlacer(new global::PlPlacer.Placement.AlwaysUpdateAutoRoutingPolicy(), documentContext, familyLoader, helper);
            return familyTypeCreator.LoadFamilySymbol(document, content, typeName);
        }

        [Fact]
        public void ASelectedFittingOfTheProductLine_IsFetchedAndItsFamilyMadeByTheCommandSetupsFamilyTypeCreator()
        {
            // The main form's selection asks the web API client for the product line's values; the placer asks the same
            // product line for the selected coupling's content, and the family type creator the command setup
            // registers makes the family the model lacks.
            var service = new PlacerCommandTests.Service();
            var client = PlacerCommandTests.NewClient(service);
            client.GetProductsMetaDataCoupling(7, "G", "T", "110", "110");
            service.Body = Newtonsoft.Json.JsonConvert.SerializeObject(new Melvemex.PlPlacer.TransferLayer.DTOContentPlaceholder<TLOFittingFamilyInstanceContent> { Content = Coupling() });
            TLOFittingFamilyContent content = client.GetCouplingInfo("T", "110", "110").GetAwaiter().GetResult().Content.FittingFamilyContent;

            CommandSetup.CommandServiceInitializer.RegisterPlacementServices(document);
            FamilySymbol symbol = ServiceRegistryProvider.GetInstance()
                .Resolve<FamilyTypeCreation.IFamilyTypeCreator>(ContainerKeys.Default).LoadFamilySymbol(document, content, "Coupling 110");

            Assert.Equal("http://catalogue.test/OnlineService2/api/PlPlacterContent/productlines/7/types/T/families?diameterIn=110&diameterOut=110", service.Requests[1]);
            Assert.Equal("Coupling 110", symbol.Family.Name);
            Assert.Same(symbol.Family, Elements<Family>().Single());
            // The progress ring shows the family being looked for, then made.
            Assert.Equal(new[] { "Coupling 110", "Coupling 110" }, progress.Shown);
        }

        [Fact]
        public void Fitting_WhoseFamilyIsInTheModelAlready_ReusesIt()
        {
            FamilySymbol first = FamilyTypeFor(Coupling().FittingFamilyContent, "Coupling 110");
            File.Delete(Path.Combine(templates, "Base.rft"));
            // Without the template no family could be made again: the second placement finds the loaded one.
            FamilySymbol second = FamilyTypeFor(Coupling().FittingFamilyContent, "Coupling 110");

            Assert.Same(first, second);
            Assert.Single(Elements<Family>());
        }

        [Fact]
        public void Fitting_WithoutItsTemplate_CannotBeMadeAndNothingIsLoaded()
        {
            File.Delete(Path.Combine(templates, "Base.rft"));

            Assert.Throws<Autodesk.Revit.Exceptions.ArgumentException>(() => FamilyTypeFor(Coupling().FittingFamilyContent, "Coupling 110"));
            Assert.Empty(Elements<Family>());
        }

        [Fact]
        public void TypeBased_HasAFamilyWithTheContentsTypes()
        {
            var definition = new TLOFamilyDefinition("Module", "Base", "Bracket", Guid.NewGuid(), new TLOProductline("Line", "en", DateTime.Today), null, new Dictionary<Guid, TLOParameterDefinition>());
            var bracket = new TLOTypeBasedFamilyContent(new List<TLOTypeContent> { new TLOTypeContent("Bracket 110", NoValues()), new TLOTypeContent("Bracket 160", NoValues()) }, definition);

            FamilySymbol symbol = FamilyTypeFor(bracket, bracket.TypeContent[0].TypeName);

            Assert.Equal("Bracket 110", symbol.Name);
            Assert.Equal("Bracket", symbol.Family.Name);
            Assert.Contains(Elements<FamilySymbol>(), s => s.Name == "Bracket 160" && s.Family == symbol.Family);
        }

        [Fact]
        public void Transition_IsReplacedByPipesOfItsTwoDiametersOnATemporaryPipeType()
        {
            new Level(document) { Name = "Level 0" };
            var standard = new Autodesk.Revit.DB.Plumbing.PipeType(document) { Name = "Standard" };
            var family = new Family(document) { Name = "立管" };
            var transition = new FamilyInstance(document) { Symbol = new FamilySymbol(document) { Name = "Reducer", Family = family } };
            transition.MEPModel = new MEPModel { ConnectorManager = new ConnectorManager(transition) };
            foreach (double radius in new[] { 0.05, 0.1 })
            {
                Transform transform = Transform.CreateTranslation(new XYZ(radius * 10, 0, 0));
                transition.MEPModel.ConnectorManager.Connectors.Insert(new Connector { Owner = transition, Radius = radius, Origin = transform.Origin, CoordinateSystem = transform });
            }
            var replacer = new TransitionReplacer(document, new PipeTypeRepository(document, new global::PlPlacer.Parsing.DiameterParser()));

            IDictionary<int, ElementId> replaced = replacer.ReplaceTransitions(new List<ElementId> { transition.Id }, 50, 32);

            Assert.Equal(transition.Id, replaced[transition.Id.IntegerValue]);
            // The large end gets a pipe of the first diameter, the small end one of the second; the pipe type made for
            // them is gone again.
            var diameterByEnd = Elements<Autodesk.Revit.DB.Plumbing.Pipe>().ToDictionary(
                pipe => pipe.ConnectorManager.Connectors.Cast<Connector>().SelectMany(c => c.AllRefs.Cast<Connector>()).Single().Radius,
                pipe => Math.Round(pipe.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM).AsDouble() * 304.8, 3));
            Assert.Equal(50.0, diameterByEnd[0.1]);
            Assert.Equal(32.0, diameterByEnd[0.05]);
            Assert.Equal(new[] { standard }, Elements<Autodesk.Revit.DB.Plumbing.PipeType>());
        }

        /// <summary>The progress ring's steps (the WPF one can't load here).</summary>
        private sealed class Progress : PlacementProgress.IExtendedCircularProgressBarViewModel
        {
            public readonly List<string> Shown = new List<string>();
            public int Steps { get; set; }
            public bool IsIndeterminate { get; set; }
            public string Description { get; set; }
            public void GoNextStep() { }
            public void GoNextStep(string message) => Shown.Add(message);
            public void BeforeFinish(string message) { }
        }
    }
}
