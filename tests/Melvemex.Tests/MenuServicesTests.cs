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
using NotificationMonitoring;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.BL.Authentication;
using Melvemex.UIPlPlacer.Client.BL.CommunicationChannel;
using Melvemex.UIPlPlacer.Client.BL.Managers;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using PlPlacer.Settings;
using PlPlacer.Translation;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The main form's menus: settings and news, through their view models and services as the loader registers them.</summary>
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
        private static Melvemex.PlPlacer.Implementation.MyResources FreshStore(string appName)
        {
            string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Melvemex\\PLPlacer", appName);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return new Melvemex.PlPlacer.Implementation.MyResources(appName, false);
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
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(IUserSettingsStore), store);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ISettingsManager), store);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ITranslationManager), new TranslationManager());
            var dialog = new SettingsViewModel(new List<DTOLocalizationTranslation> { new DTOLocalizationTranslation { Code = "AT" } });
            var password = new SecureString();
            foreach (char c in "secret")
            {
                password.AppendChar(c);
            }

            dialog.Language = "EN_EN";
            dialog.Localization = "AT";
            dialog.ProxyUserName = "proxy-user";
            dialog.ProxyPasswordChangedCommand.Execute(password);
            dialog.SaveCommand.Execute(null);

            Assert.True(dialog.LanguageChanged && dialog.LocalizationChanged);
            var mainForm = new Melvemex.PlPlacer.UIClient.BL.SettingsManager();
            Assert.Equal("EN_EN", mainForm.Language);
            Assert.Equal("AT", mainForm.Localization);
            var nextStart = new Melvemex.PlPlacer.Implementation.MyResources("MenuServicesTests.Settings", false);
            Assert.Equal("proxy-user", nextStart.ProxyUserName);
            IntPtr plain = Marshal.SecureStringToGlobalAllocUnicode(nextStart.GetDecryptedProxyPassword());
            Assert.Equal("secret", Marshal.PtrToStringUni(plain));
            Marshal.ZeroFreeGlobalAllocUnicode(plain);
        }

        [Fact]
        public void News_TheMonitorFinds_CountAsUnread_AndTheirDateIsSaved()
        {
            var store = FreshStore("MenuServicesTests.News");
            store.SetCommunicationChannelLastUpdatedDate(new DateTime(2026, 11, 1));
            DateTimeOffset published = new DateTimeOffset(2026, 12, 1, 8, 0, 0, TimeSpan.Zero);
            var newsServer = new Server(() =>
            {
                var content = new StringContent(string.Empty);
                content.Headers.LastModified = published;
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = content };
            });
            var analyticsServer = new Server(() => new HttpResponseMessage(HttpStatusCode.OK));
            var monitor = new NotificationMonitor("https://news.example.test/", store.GetCommunicationChannelLastUpdatedDate(), null, newsServer, "DE", "de", 0, 30, 20);
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAnalyticsManager), new Odyssey.Service.AnalyticsService(
                (ServiceContracts.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), new AnalyticsModels.AnalyticsModel(), analyticsServer));
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAuthenticationManager), new SignIn.SignInSession(
                new SignIn.SignInSettings { ClientId = "addin", Scope = "openid", ClientSecret = "secret", ServiceUrl = "https://login.example.test" }, newsServer, new IntPtr(1)));
            ServiceRegistry.Instance().Register(MenuKey, typeof(ICommunicationChannelManager), monitor);
            ServiceRegistry.Instance().Register(MenuKey, typeof(ISettingsManager), store);

            // the add-in sets the user's language at startup; the menu's texts are looked up in it
            Localization.LanguageManager.LanguageCode = "DE_DE";
            var menu = new HamburgerViewModel();
            WaitFor(() => menu.UnreadNewsCountForMenuItem == 1);
            monitor.Stop();

            Assert.Equal(1, menu.UnreadNewsCountForMenuItem);
            Assert.Equal(published.LocalDateTime, new Melvemex.PlPlacer.Implementation.MyResources("MenuServicesTests.News", false).GetCommunicationChannelLastUpdatedDate());
        }

        [Fact]
        public void News_AClosedMainFormsChannel_LeavesTheSharedMonitorChecking_ForTheNextForm()
        {
            var newsServer = new Server(() => new HttpResponseMessage(HttpStatusCode.NotModified));
            var monitor = new NotificationMonitor("https://news.example.test/", DateTime.Now, null, newsServer, "DE", "de", 0, 30, 20);
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAnalyticsManager), new Odyssey.Service.AnalyticsService(
                (ServiceContracts.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), new AnalyticsModels.AnalyticsModel(), newsServer));
            ServiceRegistry.Instance().Register(MenuKey, typeof(IAuthenticationManager), new SignIn.SignInSession(
                new SignIn.SignInSettings { ClientId = "addin", Scope = "openid", ClientSecret = "secret", ServiceUrl = "https://login.example.test" }, newsServer, new IntPtr(1)));
            ServiceRegistry.Instance().Register(MenuKey, typeof(ICommunicationChannelManager), monitor);
            ServiceRegistry.Instance().Register(MenuKey, typeof(ISettingsManager), FreshStore("MenuServicesTests.NewsClosed"));
            Localization.LanguageManager.LanguageCode = "DE_DE";
            var firstForm = new HamburgerViewModel();
            WaitFor(() => monitor.GetLastChecked() != default(DateTime));
            typeof(HamburgerViewModel).GetMethod("CloseCommunicationChannel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(firstForm, null);
            DateTime closedAt = monitor.GetLastChecked();

            new HamburgerViewModel();
            WaitFor(() => monitor.GetLastChecked() != closedAt);
            monitor.Stop();

            Assert.NotEqual(closedAt, monitor.GetLastChecked());
        }
    }
}
