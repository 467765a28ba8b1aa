using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.BL.Authentication;
using Melvemex.UIPlPlacer.Client.BL.CommunicationChannel;
using Melvemex.UIPlPlacer.Client.BL.Managers;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using PlPlacer.Settings;
using PlPlacer.Translation;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;
using PlPlacer.Tags;
using Xunit;
using View = Autodesk.Revit.DB.View;

namespace Melvemex.Tests
{
    /// <summary>The main form's menus: settings, news and tags, through their view models and services as the loader registers them.</summary>
    [Collection("ServiceRegistry")]
    public class MenuServicesTests
    {
        /// <summary>The key the hamburger menu resolves its services under (the loader registers them there).</summary>
        private const string MenuKey = "638B5076-3A04-4A05-B85E-81433DCE7CEB";

        /// <summary>A server on this machine's side of the handler chain: records each request and gives the answer asked for.</summary>
        private sealed class Server : DelegatingHandler
        {
            private readonly Func<HttpResponseMessage> answer;
            public readonly List<string> Requests = new List<string>();

            public Server(Func<HttpResponseMessage> answer)
            {
                this.answer = answer;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                lock (Requests)
                {
                    Requests.Add(request.RequestUri.OriginalString);
                }
                return Task.FromResult(answer());
            }
        }

        /// <summary>The user settings store as the loader builds it, starting from no settings file.</summary>
        private static HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF FreshStore(string appName)
        {
            string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), appName);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, false);
        }

        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void SettingsSavedInTheDialog_AreReadBackByTheStoresOtherReaders()
        {
            var store = FreshStore("MenuServicesTests.Settings");
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO), store);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ISettingsManager), store);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ITranslationManager), new TranslationManager());
            var dialog = new SettingsViewModel(new List<DTOLocalizationTranslation> { new DTOLocalizationTranslation { Code = "AT" } });
            var password = new SecureString();
            foreach (char c in "secret")
            {
                password.AppendChar(c);
            }

            dialog.Language = "en";
            dialog.Localization = "AT";
            dialog.ProxyUserName = "proxy-user";
            dialog.ProxyPasswordChangedCommand.Execute(password);
            dialog.SaveCommand.Execute(null);

            Assert.True(dialog.LanguageChanged && dialog.LocalizationChanged);
            var mainForm = new Melvemex.PlPlacer.UIClient.BL.SettingsManager();
            Assert.Equal("en", mainForm.Language);
            Assert.Equal("AT", mainForm.Localization);
            var nextStart = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF("MenuServicesTests.Settings", false);
            Assert.Equal("proxy-user", nextStart.ProxyUserName);
            IntPtr plain = Marshal.SecureStringToGlobalAllocUnicode(nextStart.GetDecryptedProxyPassword());
            Assert.Equal("secret", Marshal.PtrToStringUni(plain));
            Marshal.ZeroFreeGlobalAllocUnicode(plain);
        }

        [Fact]
        public void News_TheMonitorFinds_CountAsUnread_AndTheirDateIsSaved()
        {
            var store = FreshStore("MenuServicesTests.News");
            DateTimeOffset published = new DateTimeOffset(2026, 12, 1, 8, 0, 0, TimeSpan.Zero);
            var newsServer = new Server(() =>
            {
                var content = new StringContent(string.Empty);
                content.Headers.LastModified = published;
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = content };
            });
            var analyticsServer = new Server(() => new HttpResponseMessage(HttpStatusCode.OK));
            var monitor = new IGEFLNMGHNMNDKKOMCCJDKBJBOAOAEIEKDOL("https://news.example.test/", store.GetCommunicationChannelLastUpdatedDate(), null, newsServer, "DE", "de", 0, 30, 20);
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAnalyticsManager), new Odyssey.Service.AnalyticsService(
                (LICDAKJBKEFLEELHDHCCBJODOBOKBGNKNPJI.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), new PEKMCIDMGJKOPKBIKHPJFOKDGMJBJAFACGMP.OCDHJAKGBBEIHICJBDELGFJFPNPHEPKCNONB(), analyticsServer));
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAuthenticationManager), new OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.FNFIEBLONAJPMJLEGHCMGKBCDKBDBHIHLLJC(
                new OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.PKFIDDEPCJMNGLHNGGFAMECIPBLHKPIPDDHH { ClientId = "addin", Scope = "openid", ClientSecret = "secret", ServiceUrl = "https://login.example.test" }, newsServer, new IntPtr(1)));
            ServiceRegistry.Instance().Register(MenuKey, typeof(ICommunicationChannelManager), monitor);
            ServiceRegistry.Instance().Register(MenuKey, typeof(ISettingsManager), store);

            var menu = new HamburgerViewModel();
            WaitFor(() => menu.UnreadNewsCountForMenuItem == 1);
            monitor.Stop();

            Assert.Equal(1, menu.UnreadNewsCountForMenuItem);
            Assert.Equal(published.LocalDateTime, new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF("MenuServicesTests.News", false).GetCommunicationChannelLastUpdatedDate());
        }

        [Fact]
        public void News_AClosedMainFormsChannel_LeavesTheSharedMonitorChecking_ForTheNextForm()
        {
            var newsServer = new Server(() => new HttpResponseMessage(HttpStatusCode.NotModified));
            var monitor = new IGEFLNMGHNMNDKKOMCCJDKBJBOAOAEIEKDOL("https://news.example.test/", DateTime.Now, null, newsServer, "DE", "de", 0, 30, 20);
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAnalyticsManager), new Odyssey.Service.AnalyticsService(
                (LICDAKJBKEFLEELHDHCCBJODOBOKBGNKNPJI.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), new PEKMCIDMGJKOPKBIKHPJFOKDGMJBJAFACGMP.OCDHJAKGBBEIHICJBDELGFJFPNPHEPKCNONB(), newsServer));
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAuthenticationManager), new OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.FNFIEBLONAJPMJLEGHCMGKBCDKBDBHIHLLJC(
                new OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.PKFIDDEPCJMNGLHNGGFAMECIPBLHKPIPDDHH { ClientId = "addin", Scope = "openid", ClientSecret = "secret", ServiceUrl = "https://login.example.test" }, newsServer, new IntPtr(1)));
            ServiceRegistry.Instance().Register(MenuKey, typeof(ICommunicationChannelManager), monitor);
            ServiceRegistry.Instance().Register(MenuKey, typeof(ISettingsManager), FreshStore("MenuServicesTests.NewsClosed"));
            var firstForm = new HamburgerViewModel();
            WaitFor(() => monitor.GetLastChecked() != default(DateTime));
            typeof(HamburgerViewModel).GetMethod("CloseCommunicationChannel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(firstForm, null);
            DateTime closedAt = monitor.GetLastChecked();

            new HamburgerViewModel();
            WaitFor(() => monitor.GetLastChecked() != closedAt);
            monitor.Stop();

            Assert.NotEqual(closedAt, monitor.GetLastChecked());
        }
        /// <summary>A project whose active view shows two bendable pipes, one of them already carrying a pipe-size tag.</summary>
        private static (Document Document, FlexPipe Untagged, FlexPipe Tagged) Project()
        {
            Document document = new Document();
            View view = new View(document) { Name = "Level 1" };
            document.ActiveView = view;
            FamilySymbol pipeSizeTag = new FamilySymbol(document) { FamilyName = TagManager.PipeSizeTagFamilyName };
            FlexPipe untagged = new FlexPipe(document) { Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) } };
            FlexPipe tagged = new FlexPipe(document);
            using (Transaction transaction = new Transaction(document, "setup"))
            {
                transaction.Start();
                IndependentTag.Create(document, pipeSizeTag.Id, view.Id, new Reference(tagged), false, TagOrientation.Horizontal, XYZ.Zero);
                transaction.Commit();
            }
            return (document, untagged, tagged);
        }

        /// <summary>The tag manager as the tags dialog reaches it, with the command's document registered.</summary>
        private static ITagManager TagManagerFor(Document document)
        {
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(Document), document);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ITagManager), new TagManager());
            return global::PlPlacer.Services.ServiceLocator.GetDefault().GetService<ITagManager>(ContainerKeys.Default);
        }

        private static List<IndependentTag> Tags(Document document) =>
            new FilteredElementCollector(document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();

        // The tags dialog's combined report (TagsViewModel.Create) names WPF's message-box types, so it
        // is followed through the code: a false from the tag manager gives the "failed" text first.
        [Fact]
        public void PipeSizeTags_AreCreatedForTheBendablePipesOfTheView_ThatHaveNone()
        {
            var project = Project();

            Assert.True(TagManagerFor(project.Document).CreateBendablePipeSizeTags());

            Assert.Equal(new[] { project.Tagged.Id, project.Untagged.Id }, Tags(project.Document).Select(t => t.TaggedLocalElementId));
            Assert.True(new XYZ(5, 0, 0).IsAlmostEqualTo(Tags(project.Document)[1].TagHeadPosition));
            Assert.Equal(project.Document.ActiveView.Id, Tags(project.Document)[1].OwnerViewId);
        }

        [Fact]
        public void AMissingTagFamily_FailsThatKind_AndCreatesNothing()
        {
            var project = Project();

            Assert.False(TagManagerFor(project.Document).CreateBendableBendSizeTags());

            Assert.Single(Tags(project.Document));
            Assert.False(project.Document.IsModifiable);
        }
    }
}
