using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BrarivoPlPlacer.EntryPoint;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using UpdateServices;
using ProjectTracking;
using RevitServices;
using Melvemex.AlviNixBrowser;
using Melvemex.AutoUpdate;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.TransferLayer;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// The add-in's start as the startup joins it (what runs without WPF): services registered under
    /// the container key, the update client whose status the startup hears, the addresses from the
    /// settings file, the licence notices and the content browser's client service.
    /// </summary>
    public class StartChainTests
    {
        private class Tracker : IUsageTracker
        {
            public readonly List<DTOMCBTrackingInfo> Downloads = new List<DTOMCBTrackingInfo>();
            public void TrackEvent(string eventId, string value) { }
            public void TrackArticlePlacement(DTOTrackingInfo trackingInfo) { }
            public void TrackNodeSolverFitting(Melvemex.NodeSolver.TransferLayer.DTO.DTONodeSolverTrackingInfo trackingInfo) { }
            public void TrackContentBrowserDownload(DTOMCBTrackingInfo trackingInfo) { Downloads.Add(trackingInfo); }
        }

        private class LicensingData : PluginLicensingData
        {
            public string Folder;
            public string Language => "de";
            public string PluginFolder() => Folder;
        }

        private class Licence : KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
        {
            public readonly List<string> Notices = new List<string>();
            public void GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK() { }
            public void HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH() { }
            public string AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF() => null;
            public System.Net.Http.DelegatingHandler NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(System.Net.Http.HttpMessageHandler innerHandler) => null;
            public bool AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK() => false;
            public void FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(string title, string message, int value) { Notices.Add("application " + title + " " + message + " " + value); }
            public void NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(string title, string message, int value) { Notices.Add("functionality " + title + " " + message + " " + value); }
            public Melvemex.SubscriptionSystem.Enums.SubscriptionType HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG() => Melvemex.SubscriptionSystem.Enums.SubscriptionType.None;
            public void LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM() { }
            public void BDNJONFPKPLEGJJGJBHINJPIAGCOMPJDIGJK(EventHandler<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler) { }
            public void AOJIEKAHJEHFIAOPCFJPABEEKDOLMKGNENOH(EventHandler<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler) { }
        }

        [Fact]
        public void AServiceRegisteredAsItsClassIsFoundUnderTheKeyByTheInterfaceItsReadersAsk()
        {
            ServiceRegistry registry = ServiceRegistry.GetInstance();
            var tracker = new ProjectInfoTracker();
            registry.Register(ContainerKeys.Default, typeof(ProjectInfoTracker), tracker);

            Assert.Same(tracker, registry.Resolve<IProjectInfoTracker>(ContainerKeys.Default));
            Assert.Throws<KeyNotFoundException>(() => registry.Resolve<IProjectInfoTracker>("another key"));
            Assert.Throws<KeyNotFoundException>(() => registry.Resolve<IDisposable>(ContainerKeys.Default + " of no disposable"));

            // an object registered under the asked type itself comes first
            var own = new ProjectInfoTracker();
            registry.Register(ContainerKeys.Default, typeof(IProjectInfoTracker), own);
            Assert.Same(own, registry.Resolve<IProjectInfoTracker>(ContainerKeys.Default));
        }

        [Fact]
        public void TheUpdateClientTellsTheStartupWhenItsUpdateFolderIsGoneUntilTheHandlerIsDetached()
        {
            string appName = "StartChainTests" + Guid.NewGuid().ToString("N");
            string appFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName);
            try
            {
                var configuration = new UpdateConfiguration("http://localhost:5000/update/manifest.xml", typeof(AutoUpdateManager).Assembly, appName);
                IUpdateClient client = new AutoUpdateManager(configuration, null, 0, null);
                var heard = new ManualResetEventSlim();
                bool detachedHeard = false;
                EventHandler detached = (s, e) => detachedHeard = true;
                client.AddStatusChangedHandler(detached);
                client.AddStatusChangedHandler((s, e) => heard.Set());
                client.RemoveStatusChangedHandler(detached);

                Directory.Delete(configuration.UpdateDirectory());

                Assert.True(heard.Wait(TimeSpan.FromSeconds(20)));
                Assert.False(detachedHeard);
            }
            finally
            {
                if (Directory.Exists(appFolder)) Directory.Delete(appFolder, true);
            }
        }

        [Fact]
        public void AnEventTheLoadersAnalyticsServiceTracksReachesTheApplicationServiceAddress()
        {
            var model = new AnalyticsModels.AnalyticsModel { ApplicationName = "Placer", RevitVersion = "2023" };
            model.SetApplicationVersion("1.0");
            using (var listener = new System.Net.HttpListener())
            {
                // the settings file points the application service at this machine
                listener.Prefixes.Add(new Uri(new Uri(Loader.GetAppUrl()), "/").AbsoluteUri);
                listener.Start();
                var heard = listener.GetContextAsync();

                Loader.CreateAnalyticsService((ServiceContracts.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), model).TrackEvent("menu", null);

                Assert.True(heard.Wait(TimeSpan.FromSeconds(20)), "no event reached the listener");
                Assert.Contains("&ec=MENU", heard.Result.Request.RawUrl);
                heard.Result.Response.Close();
            }
        }

        [Fact]
        public void ARefusedLicenceShowsTheLicenceLayersApplicationNoticeWithTheNoticeFile()
        {
            var licence = new Licence();
            JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI notices = new GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG(new LicensingData { Folder = Path.GetTempPath() }, licence);

            notices.PFGBKPDAODCEDJNBBIOCOLEEKODPDDJDIAKA("Placer", "expired");

            // the notice file's name pattern is a hidden string (8116): the stand-in's placeholder
            Assert.Equal("application Placer " + Path.Combine(Path.GetTempPath(), "str_8116") + " 475", Assert.Single(licence.Notices));
        }

        [Fact]
        public void AnActionInTheContentBrowserIsTrackedLoadedInTheDocumentAndOfferedForPlacement()
        {
            var tracker = new Tracker();
            ServiceRegistry.GetInstance().Register(ContainerKeys.Default, typeof(IUsageTracker), tracker);
            var document = new Document();
            var family = new Family(document) { Name = "pump" };
            var symbol = new FamilySymbol(document) { Name = "A", Family = family };
            var uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application { VersionNumber = "2023" }) { ActiveUIDocument = new UIDocument(document) };
            var browser = new ContentBrowserService(uiApplication, "de", "placer 1.0");
            var element = new DTOContentBrowserElement { Article = "Pump", TypeName = "A", DownloadedFilePath = Path.Combine(Path.GetTempPath(), "pump.rfa") };

            browser.HandleAction(ActionType.Load, new List<DTOContentBrowserElement> { element });
            Assert.Empty(uiApplication.ActiveUIDocument.PlacementPrompts);

            browser.HandleAction(ActionType.Place, new List<DTOContentBrowserElement> { element });
            Assert.Same(symbol, Assert.Single(uiApplication.ActiveUIDocument.PlacementPrompts));
            Assert.Equal(new[] { "Pump", "Pump" }, tracker.Downloads.Select(d => d.Name));
            Assert.All(tracker.Downloads, d => Assert.Equal("de", d.Language));
            Assert.Equal("http://localhost:5000/content/", browser.GetBrowserSettings().GetBaseUrl());
        }
    }
}
