using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BrarivoPlPlacer.ChangeTracking;
using BrarivoPlPlacer.DocumentEvents;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
using ClientHelpers;
using ServiceLocation;
using WebApiClients;
using RevitServices;
using Melvemex.Autorouting.TL;
using Melvemex.MiriNor.Shared.Revit.BL.General.SafeDocument;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using Placer.Updaters;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Client-side services around the commands: settings refresher, change tracking and save watching, select-and-post.</summary>
    public class ClientServicesTests : IDisposable
    {
        private readonly string appName = "MelvemexTests-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            var folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melvemex\\PLPlacer", appName);
            if (System.IO.Directory.Exists(folder)) System.IO.Directory.Delete(folder, true);
        }

        private class WindowManager : IAddinWindowManager
        {
            public readonly List<IList<DTOLocalizationTranslation>> Opened = new List<IList<DTOLocalizationTranslation>>();
            public bool Fails;

            public SettingsViewModel SettingsView(IList<DTOLocalizationTranslation> language)
            {
                Opened.Add(language);
                if (Fails) throw new InvalidOperationException("settings view failed");
                return null;
            }

            public MainFormViewModel ApplicationView() => throw new NotSupportedException();
            public SchedulesViewModel SchedulesView(bool newAvailable, List<string> validSchedules) => throw new NotSupportedException();
            public TagsViewModel TagsView() => throw new NotSupportedException();
            public void CloseApplicationView() { }
            public void CloseOpenDialogs() { }
            public void CloseContentBrowser() { }
            public void ShowContentBrowser() { }
            public NodeSolverViewModels.SolutionSelectionViewModel EvalView(Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution solution) => throw new NotSupportedException();
            public void CloseModals() { }
        }

        private class WebApi : IWebApiServiceClient
        {
            public readonly IList<DTOLocalizationTranslation> Translations = new List<DTOLocalizationTranslation>();
            public IList<DTOLocalizationTranslation> GetTranslations() => Translations;
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetBendFamiliesAsync(int p, string t, string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionPieceFamiliesAsync(int p, string t, string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingFamiliesAsync(int p, string t, string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverFamiliesAsync(int p, string t, string a) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeFamiliesAsync(int p, string t, string a, string b, string s) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerFamiliesAsync(int p, string t, string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeFamiliesAsync(int p, string t, string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeFamiliesAsync(int p, string t, string a, string b, string c, string d) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<DTOFlowpathInfo>> GetFlowpathInfo(string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlowpathBendInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetBracketInfo(string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetCompensatorInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetAccessInfo(string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceTapInfo(string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetEndpieceFlangeInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetEndpieceCoverInfo(string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeInfo(string a, string b, string c, string d) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallInfo(string a, string b, string c, string d) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetDTeeInfo(string a, string b, string c, string d, string e) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetFlangeInfo(string a, string b, string c, string d) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetConnectionpieceInfo(string a, string b, string c) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSaddleFamiliesAsync(int p, string t, string a, string b) => throw new NotSupportedException();
            public Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveBallFamiliesAsync(int p, string t, string a, string b, string c) => throw new NotSupportedException();
        }

        private class Handler : IChangeHandler
        {
            public bool Enabled;
            public readonly List<ICollection<ElementId>> Handled = new List<ICollection<ElementId>>();
            public Guid UpdaterGuid { get; } = Guid.NewGuid();
            public string GetName() => "handler";
            public bool IsEnabled(Document document) => Enabled;
            public ElementFilter GetElementFilter() => new ElementCategoryFilter(BuiltInCategory.OST_PipeCurves);
            public ChangeType GetChangeType() => Element.GetChangeTypeElementAddition();
            public void HandleAddedElements(Document document, ICollection<ElementId> addedElementIds) => Handled.Add(addedElementIds);
        }

        private (WindowManager, WebApi) RegisterDoubles()
        {
            var windows = new WindowManager();
            var api = new WebApi();
            var registry = ServiceRegistryProvider.GetInstance();
            registry.Register(ContainerKeys.Default, typeof(IAddinWindowManager), windows);
            registry.Register(ContainerKeys.Default, typeof(IWebApiServiceClient), api);
            return (windows, api);
        }

        private IUserSettingsStore CompleteSavedStore()
        {
            var store = new Melvemex.PlPlacer.Implementation.MyResources(appName, true);
            store.Language = "en";
            store.SetLocalization("GB");
            store.WriteSettingsFile();
            return store;
        }

        [Fact]
        public void SettingsViewOpensOnlyWhenDue_AndTheAskedForFlagIsThenClearedAndSaved()
        {
            var (windows, api) = RegisterDoubles();
            var store = CompleteSavedStore();
            var refresher = new SettingsRefresher(store);

            refresher.RefreshSettings();
            Assert.Empty(windows.Opened);

            store.SetSettingsWindowRequested(true);
            store.WriteSettingsFile();
            refresher.RefreshSettings();

            Assert.Same(api.Translations, Assert.Single(windows.Opened));
            Assert.False(new Melvemex.PlPlacer.Implementation.MyResources(appName, true).IsSettingsWindowRequested());
        }

        [Fact]
        public void AskedForFlagStaysSetWhenTheSettingsViewFails()
        {
            var (windows, _) = RegisterDoubles();
            windows.Fails = true;
            var store = CompleteSavedStore();
            store.SetSettingsWindowRequested(true);

            Assert.Throws<InvalidOperationException>(() => new SettingsRefresher(store).RefreshSettings());
            Assert.Single(windows.Opened);
            Assert.True(store.IsSettingsWindowRequested());
        }

        [Fact]
        public void ChangeHandlersGetUpdatersOnlyWhenEnabled_AndRunOnlyWhenRevitIsIdle()
        {
            var application = new UIControlledApplication { ActiveAddInId = new AddInId(Guid.NewGuid()) };
            var enabled = new Handler { Enabled = true };
            var disabled = new Handler { Enabled = false };
            var manager = new ChangeUpdaterManager(application, new List<IChangeHandler> { enabled, disabled });
            var document = new Document();

            manager.RegisterUpdaters(document);
            var enabledId = new UpdaterId(application.ActiveAddInId, enabled.UpdaterGuid);
            Assert.True(UpdaterRegistry.IsUpdaterRegistered(enabledId));
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(new UpdaterId(application.ActiveAddInId, disabled.UpdaterGuid)));

            // The commit of a transaction that added a pipe runs the registered updater; its handler waits for Revit's idle time.
            var transaction = new Transaction(document);
            transaction.Start();
            var pipe = new Element(document) { Category = new Category { Id = new ElementId(BuiltInCategory.OST_PipeCurves) } };
            new Element(document);
            transaction.Commit();
            Assert.Empty(enabled.Handled);

            application.RaiseIdling(new Autodesk.Revit.UI.Events.IdlingEventArgs());
            Assert.Equal(new[] { pipe.Id }, Assert.Single(enabled.Handled));

            manager.UnregisterUpdaters();
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(enabledId));
        }

        [Fact]
        public void ElementChangesAreRecordedPerKind_AndClearedWhenRegisteredAgain()
        {
            var updater = new ElementChangesUpdater(new AddInId(Guid.NewGuid()));
            updater.Register();
            Assert.True(updater.AddTrigger(new ElementCategoryFilter(BuiltInCategory.OST_PipeCurves),
                ElementChangesUpdater.ChangeTypeFlags.AddChange | ElementChangesUpdater.ChangeTypeFlags.GeomChange));

            updater.Execute(new UpdaterData(new Document(),
                new List<ElementId> { new ElementId(1) }, new List<ElementId> { new ElementId(2) }, new List<ElementId> { new ElementId(3) }));

            Assert.Equal(new[] { new ElementId(1) }, updater.AddedElementIds);
            Assert.Equal(new[] { new ElementId(2) }, updater.ModifiedElementIds);
            Assert.Equal(new[] { new ElementId(3) }, updater.DeletedElementIds);

            updater.Unregister();
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()));
            updater.Register();
            Assert.Empty(updater.AddedElementIds);
            Assert.Empty(updater.ModifiedElementIds);
            Assert.Empty(updater.DeletedElementIds);
            updater.Unregister();
        }

        [Fact]
        public void OnlyAPlainSaveOfTheWatchedFileDropsTheDocument()
        {
            var watched = new UIDocument(new Document { PathName = @"C:\models\" + Guid.NewGuid() + ".rvt" });
            var watcher = new DocumentSaveWatcher(watched);

            SaveAsNotifier.GetInstance().RaiseAfterSaveAs(new Document { PathName = watched.Document.PathName }, DocumentAction.SaveAs);
            SaveAsNotifier.GetInstance().RaiseAfterSaveAs(new Document { PathName = @"C:\models\other.rvt" }, DocumentAction.Save);
            Assert.Same(watched, watcher.ActiveUiDocument);

            SaveAsNotifier.GetInstance().RaiseAfterSaveAs(new Document { PathName = watched.Document.PathName }, DocumentAction.Save);
            Assert.Null(watcher.ActiveUiDocument);

            // Unsubscribed: a later save (which would dereference the dropped document) reaches it no more.
            SaveAsNotifier.GetInstance().RaiseAfterSaveAs(new Document { PathName = watched.Document.PathName }, DocumentAction.Save);
        }

        [Fact]
        public void PlacedElementIsSelectedForThePostedCommands()
        {
            var document = new Document();
            var uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application()) { ActiveUIDocument = new UIDocument(document) };
            var element = new Element(document) { Id = new ElementId(42) };

            new PlacedElementSelector(uiApplication).SelectAndPostCommands<Element>(element);

            Assert.Equal(new[] { new ElementId(42) }, uiApplication.ActiveUIDocument.Selection.GetElementIds());
        }
    }
}
