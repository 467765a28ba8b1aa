using System;
using System.IO;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using Credentials;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using PlPlacer.Settings;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The user settings store (AOBIHEEB… / ISettingsManager, implemented by HOIAJBLC…).</summary>
    public class SettingsStoreTests : IDisposable
    {
        private readonly string appName = "MelvemexTests-" + Guid.NewGuid().ToString("N");

        private string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName);

        public void Dispose()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }

        [Fact]
        public void SavedSettings_AreReadBackByTheNextStore_AndTheFirstRunEnds()
        {
            var first = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            Assert.True(first.GetIsFirstApplicationRun());
            first.Language = "de";
            first.ProxyUserName = "proxyuser";
            first.CFLNEKICBKHBCLPGBCAJLMOADJKIEOLLPPAM("DE");
            first.SetCommunicationChannelLastUpdatedDate(new DateTime(2024, 5, 1));
            first.PIFMGJGPKFNONELBEIIACFIHLGGKNIDDIOFE();

            AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO next = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, false);

            Assert.False(((ISettingsManager)next).GetIsFirstApplicationRun());
            Assert.Equal("de", next.Language);
            Assert.Equal("DE", next.Localization);
            Assert.Equal("proxyuser", next.ProxyUserName);
            Assert.Equal(new DateTime(2024, 5, 1), next.NFIDEIAOBKIEIODOMPIGIHNAEMKMKKLNOGDP());
            Assert.False(next.KCCHLIKPELKLNLHNKHBLADKFNDJPAKBDPMPK());
        }

        [Fact]
        public void SettingsDialogIsDue_UntilLanguageAndLocalizationAreChosen_OrWhenAskedFor()
        {
            AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO store = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            var manager = (ISettingsManager)store;
            Assert.True(store.BPECMBGJCKFFCCKGBLAGKCLBNHIDLDLGGNBI());

            manager.Language = "en";
            Assert.True(manager.IsUpdatingNecessary());
            store.CFLNEKICBKHBCLPGBCAJLMOADJKIEOLLPPAM("GB");
            Assert.False(store.BPECMBGJCKFFCCKGBLAGKCLBNHIDLDLGGNBI());

            Assert.False(store.FJMBFJOHDENCMKDONICPFGNOKMDAPMAIAHCK());
            manager.ForceExtensionDownload(true);
            Assert.True(store.FJMBFJOHDENCMKDONICPFGNOKMDAPMAIAHCK());
            store.ENCNOAAOLJGKKDBBBMLEOBHGANEFEFEJNCBL(false);
            Assert.False(manager.IsExtensionDownloadForced());
        }

        [Fact]
        public void ProxyPassword_IsStoredProtected_AndReadBackDecrypted()
        {
            var store = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            Assert.Equal(0, store.GetDecryptedProxyPassword().Length);

            store.SetProxyPassword("s3cret!".ToSecureString());
            store.SaveSettings();

            Assert.DoesNotContain("s3cret!", File.ReadAllText(Path.Combine(Folder, "Settings.json")));
            var next = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            Assert.Equal("s3cret!", next.BJBDOHACOCGIIHOOFGOEJGKDNFDFNOPPKDDK().ToInsecureString());
        }

        [Fact]
        public void SubscriptionNoticeState_IsWrittenAtOnce_AndReadByTheNextStore()
        {
            JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP state = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            Assert.Null(state.FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN());

            state.KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL("{\"seen\":true}");

            JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP next = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true);
            Assert.Equal("{\"seen\":true}", next.FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN());
        }
    }
}
