using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH;
using FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using Melvemex.SubscriptionSystem.Enums;
using Melvemex.SubscriptionSystem.Models;
using PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The licence lock and trial/expiry gate.</summary>
    public class SubscriptionAndSignInTests
    {
        // ---- doubles: the subscription API client, the notice-state store and a recording presenter ----

        private sealed class FakeSubscriptionClient : ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN
        {
            public int TokenRequests;
            public int TrialStarts;
            public readonly List<string> LockedWith = new List<string>();
            public Func<NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB> Lock = () => LockFor(SubscriptionType.Trial, 30, Active(true));
            public Exception LockError;

            public Task<string> JAEJMEPDFEIECHHLPLFLLECCPIJAKAPCADNA() => Task.FromResult("token-" + (++TokenRequests));
            public Task<string> LFLNDPBEGKCNGFMNAAJOPFPDIICBAACEEMFH() => Task.FromResult("trial-" + (++TrialStarts));

            public Task<NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB> NFKGGEOPFJFCPMEPEFDDNGNDANFIOBENIGCB(string token)
            {
                LockedWith.Add(token);
                if (LockError != null)
                {
                    throw LockError;
                }
                return Task.FromResult(Lock());
            }

            public Task<UnlockResult> DCFNBMBNHEOHKFKFLIHPKKKKOFODBIAOBICH() => Task.FromResult(default(UnlockResult));
        }

        private sealed class MemoryStateStore : JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP
        {
            public string Text;
            public string FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN() => Text;
            public void KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL(string state) => Text = state;
        }

        /// <summary>The subscription dialogs as a record of what was asked for (no window opens).</summary>
        public sealed class RecordingPresenter : DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK
        {
            public readonly List<string> Calls = new List<string>();
            public Action<string> OnCall = name => { };

            private void Record(string name, params object[] args)
            {
                Calls.Add(name + "(" + string.Join(",", args) + ")");
                OnCall(name);
            }

            public void IJGJGPCHPDMEKNNFNNPMIANPLMGPIPDOBEMP() => Record("ShowStartTrial");
            public void JGMNJGFADHPAICMFKEBHBLHAFPHKPOOCGLOI(SubscriptionType subscriptionType) => Record("ShowExpired", subscriptionType);
            public void NCAANMCAPPBMGAFNLGLPGGJCJLBCHKMBHLHJ(int daysLeft, SubscriptionType subscriptionType) => Record("ShowExpiryWarning", daysLeft, subscriptionType);
            public void AHIFGFEEHGFNHHOGDLCNNHONOGOGLFFBDHIH(string name, string url, int height) => Record("SubscribeNowForApplication", name, url, height);
            public void DIPIMIMGDMDCMKCCOJDENPDBDKOBPPOABBBA(string name, string url, int height) => Record("SubscribeNowForFunctionality", name, url, height);
            public void FBHEKHIEMMMNFMOLBLCFHOIGBLJCMMDKCDHJ(string name, string url, int height) => Record("SubscribeNowForManufacturer", name, url, height);
        }

        private static RecordingPresenter NewPresenter() => new RecordingPresenter();

        /// <summary>The generic subscription service over the presenter double (its internal constructor, as the loader's public one minus the windows).</summary>
        private static PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB NewService(RecordingPresenter presenter, ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN client, MemoryStateStore store, bool autoStartTrial, int warningDays = 7)
        {
            ConstructorInfo ctor = typeof(PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK), typeof(ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN), typeof(string), typeof(string), typeof(int), typeof(JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP), typeof(bool) }, null);
            return (PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB)ctor.Invoke(new object[] { presenter, client, "https://store.test", "product-1", warningDays, store, autoStartTrial });
        }

        private static Subscription Active(bool trial) => new Subscription { IsActive = true, IsTrial = trial };

        private static Subscription Expired(bool trial) => new Subscription { IsActive = false, IsTrial = trial };

        private static NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB LockFor(SubscriptionType type, int daysRemaining, params Subscription[] subscriptions)
        {
            return new NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB
            {
                Locked = LockResult.Locked,
                ExpirationDate = DateTime.UtcNow.AddHours(1),
                SubscriptionType = type,
                DaysRemaining = daysRemaining,
                Subscriptions = subscriptions,
            };
        }

        // ---- token + machine lock ----

        [Fact]
        public void LicenceToken_IsRenewedWithTheLockOnlyWhenUnderTwoMinutesRemain()
        {
            var client = new FakeSubscriptionClient();
            client.Lock = () => new NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB { Locked = LockResult.Locked, ExpirationDate = DateTime.UtcNow.AddSeconds(90) };
            var service = new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(client);

            // No lock held yet: the token is fetched and the lock taken with that token.
            Assert.Equal("token-1", service.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF());
            Assert.Equal(new[] { "token-1" }, client.LockedWith);

            // 90 seconds left: both are fetched again.
            client.Lock = () => new NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB { Locked = LockResult.Locked, ExpirationDate = DateTime.UtcNow.AddMinutes(10) };
            Assert.Equal("token-2", service.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF());

            // Ten minutes left: the cached token is kept.
            Assert.Equal("token-2", service.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF());
            Assert.Equal(2, client.TokenRequests);
            Assert.Equal(new[] { "token-1", "token-2" }, client.LockedWith);
        }

        [Fact]
        public void LicenceLock_RefusedByAnotherMachine_ThrowsAndDropsTheToken_AndAnUnreachableServiceIsAConnectionError()
        {
            var client = new FakeSubscriptionClient();
            client.Lock = () => new NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB { Locked = LockResult.AlreadyLockedByOtherMachine, ExpirationDate = DateTime.UtcNow.AddHours(1) };
            var service = new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(client);

            Assert.Throws<FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK>(() => service.GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK());

            // The refused lock (valid for an hour) was not kept: the next token request starts from nothing.
            client.Lock = () => new NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB { Locked = LockResult.Locked, ExpirationDate = DateTime.UtcNow.AddHours(1) };
            Assert.Equal("token-2", service.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF());

            var unreachable = new ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI.CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC("no route");
            client.LockError = unreachable;
            var ex = Assert.Throws<JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG>(() => service.GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK());
            Assert.Same(unreachable, ex.InnerException);
        }

        // ---- pre-trial / expired / expiry warning ----

        [Fact]
        public void PreTrial_IsRefused_UnlessTheStartTrialDialogStartsATrial()
        {
            var client = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.PreTrial, 0) };
            var presenter = NewPresenter();
            var service = NewService(presenter, client, new MemoryStateStore(), autoStartTrial: false);

            Assert.Throws<DIKPPIJIEMFDNKBOALPJCLGNGOAGMFDKHGJB>(() => service.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH());
            Assert.Empty(presenter.Calls);

            // With auto-start the start-trial dialog is shown; the user starts the trial there (trial token + lock)
            // and the check then lets the use through.
            var autoClient = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.PreTrial, 0) };
            var autoPresenter = NewPresenter();
            var autoService = NewService(autoPresenter, autoClient, new MemoryStateStore(), autoStartTrial: true, warningDays: 0);
            autoPresenter.OnCall = name =>
            {
                autoClient.Lock = () => LockFor(SubscriptionType.Trial, 14, Active(true));
                ((Melvemex.Client.SubscriptionSystem.AppsStoreHelper)autoService).Trial();
            };

            autoService.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();

            Assert.Equal(new[] { "ShowStartTrial()" }, autoPresenter.Calls);
            Assert.Equal(1, autoClient.TrialStarts);
            Assert.Equal("trial-1", autoClient.LockedWith[autoClient.LockedWith.Count - 1]);
        }

        [Fact]
        public void ExpiredTrial_ShowsTheExpiredNoticeOnce_AndIsRefusedEveryTime()
        {
            var client = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.Trial, 0, Expired(true)) };
            var store = new MemoryStateStore();
            var presenter = NewPresenter();
            var service = NewService(presenter, client, store, autoStartTrial: true);

            Assert.Throws<EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK>(() => service.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH());
            Assert.Equal(new[] { "ShowExpired(Trial)" }, presenter.Calls);
            Assert.Contains("\"ExpiredNoticeShown\":true", store.Text);

            Assert.Throws<EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK>(() => service.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH());

            // The saved state keeps the notice suppressed after a restart too.
            var restartedPresenter = NewPresenter();
            var restarted = NewService(restartedPresenter, client, store, autoStartTrial: true);
            Assert.Throws<EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK>(() => restarted.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH());
            Assert.Equal(new[] { "ShowExpired(Trial)" }, presenter.Calls);
            Assert.Empty(restartedPresenter.Calls);
        }

        [Fact]
        public void ExpiryWarning_IsShownOncePerDay_WhenFewerThanTheWarningDaysRemain()
        {
            var client = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.Trial, 3, Active(true)) };
            var presenter = NewPresenter();
            var service = NewService(presenter, client, new MemoryStateStore(), autoStartTrial: true, warningDays: 7);

            service.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
            service.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
            Assert.Equal(new[] { "ShowExpiryWarning(3,Trial)" }, presenter.Calls);

            var sevenLeft = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.Trial, 7, Active(true)) };
            var quietPresenter = NewPresenter();
            NewService(quietPresenter, sevenLeft, new MemoryStateStore(), autoStartTrial: true, warningDays: 7).HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
            Assert.Empty(quietPresenter.Calls);
        }

        // ---- the main form's answers are the registered licence object's ----

        [Fact]
        public void MainForm_LockRoleAndWindowCheck_AreTheRegisteredLicencesAnswers()
        {
            var registry = ServiceLocation.ServiceRegistryProvider.GetInstance();
            var mainForm = new Melvemex.PlPlacer.UIClient.BL.ClientSubscriptionService();

            var expired = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.Trial, 0, Expired(true)) };
            registry.Register(Melvemex.Platform.Container.ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), NewService(NewPresenter(), expired, new MemoryStateStore(), autoStartTrial: false));
            var stop = Assert.Throws<Melvemex.PlPlacer.UIClient.BL.OwinOnStopSubscriptionTimeExpiredException>(() => mainForm.OnWindowLoaded());
            Assert.IsType<EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK>(stop.InnerException);
            Assert.False(mainForm.IsGenericLocked());
            Assert.Equal(SubscriptionType.Trial, mainForm.GetRole());

            var preTrial = new FakeSubscriptionClient { Lock = () => LockFor(SubscriptionType.PreTrial, 0) };
            registry.Register(Melvemex.Platform.Container.ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), NewService(NewPresenter(), preTrial, new MemoryStateStore(), autoStartTrial: false));
            Assert.Throws<Melvemex.PlPlacer.UIClient.BL.OwinOnStopAuthorizationException>(() => mainForm.OnWindowLoaded());

            // Over the subscription server's stand-in, which refuses, the lock question fails with its refusal.
            var server = new OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO("http://localhost/", null);
            registry.Register(Melvemex.Platform.Container.ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), NewService(NewPresenter(), server, new MemoryStateStore(), autoStartTrial: true));
            var refusal = Assert.Throws<AggregateException>(() => mainForm.IsGenericLocked());
            Assert.IsType<ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI.CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC>(refusal.InnerException);
        }
    }
}
