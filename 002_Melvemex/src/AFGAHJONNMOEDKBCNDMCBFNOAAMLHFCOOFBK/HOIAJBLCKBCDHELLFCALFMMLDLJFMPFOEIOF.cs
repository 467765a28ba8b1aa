using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using Credentials;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using Melvemex.LanguageSystem;
using Newtonsoft.Json;
using PlPlacer.Common;
using PlPlacer.Settings;
using UserSettings = Melvemex.PlPlacer.Client.BL.Managers.Settings;

namespace AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK
{
    /// <summary>
    /// The add-in's user settings store: language, localization, proxy credentials (the password
    /// kept DPAPI-protected), the communication-channel date, the settings-dialog flag and the
    /// subscription notice state, kept as one JSON file in the user's application-data folder
    /// under the application name. Read when built; written on Save.
    /// </summary>
    public class HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF : AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO, JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP,
        ISettingsManager, Melvemex.Apps.PresentationFramework.Settings.IAppSettingsManager, Melvemex.ExchangeModel.Structure.UserSettings.LanguageSettings
    {
        /// <summary>Key of the web service address in the add-in's key/value settings file.</summary>
        private const string ServiceAddressKey = "PLIP2010Address";

        private readonly string filePath;

        private readonly bool useCache;

        private UserSettings settings;

        private bool isFirstApplicationRun;

        public HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(string appName, bool useCache)
        {
            if (string.IsNullOrWhiteSpace(appName))
            {
                throw new ArgumentNullException(nameof(appName));
            }
            this.filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName, "Settings.json");
            this.useCache = useCache;
            Load();
        }

        /// <summary>The stored language; the user's UI language until one was chosen.</summary>
        public string Language
        {
            get => string.IsNullOrEmpty(settings.Language) ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : settings.Language;
            set => settings.Language = value;
        }

        public string Localization
        {
            get => settings.Localization;
            set => settings.Localization = value;
        }

        public string ProxyUserName
        {
            get => settings.ProxyUserName;
            set => settings.ProxyUserName = value;
        }

        /// <summary>The add-in's version (its assembly version).</summary>
        public string Version => typeof(HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF).Assembly.GetName().Version.ToString();

        /// <summary>The languages of the output languages the add-in knows, by two-letter code.</summary>
        public Dictionary<string, string> Languages
        {
            get
            {
                return Enum.GetValues(typeof(EOutputLanguage)).Cast<EOutputLanguage>()
                    .Where(l => l != EOutputLanguage.Undefinded)
                    .Select(l => l.ToString().Substring(0, 2).ToLowerInvariant())
                    .Distinct()
                    .ToDictionary(code => code, code => CultureInfo.GetCultureInfo(code).NativeName);
            }
        }

        public string PluginFolder() => Path.GetDirectoryName(typeof(HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF).Assembly.Location);

        public SecureString GetDecryptedProxyPassword() =>
            string.IsNullOrEmpty(settings.ProxyPassword) ? new SecureString() : settings.ProxyPassword.FromProtectedString();

        public void SetProxyPassword(SecureString password) =>
            settings.ProxyPassword = password == null || password.Length == 0 ? null : password.ToProtectedString();

        /// <summary>The settings must be asked for while no language or localization was chosen.</summary>
        public bool IsUpdatingNecessary() => string.IsNullOrEmpty(settings.Language) || string.IsNullOrEmpty(settings.Localization);

        public bool IsExtensionDownloadForced() => settings.OpenSettingsWindow;

        public void ForceExtensionDownload(bool value) => settings.OpenSettingsWindow = value;

        /// <summary>True when no settings file existed when the store was last read.</summary>
        public bool GetIsFirstApplicationRun() => isFirstApplicationRun;

        public DateTime GetCommunicationChannelLastUpdatedDate() => settings.CommunicationChannelUpdateDate;

        public void SetCommunicationChannelLastUpdatedDate(DateTime date) => settings.CommunicationChannelUpdateDate = date;

        public void SetLocalization(string localization) => settings.Localization = localization;

        /// <summary>The localization as the web service takes it: the one set, else the user interface's culture.</summary>
        public string GetLocalizationCode() => string.IsNullOrEmpty(Localization) ? CultureInfo.CurrentUICulture.Name : Localization;

        public void SaveSettings() => Save();

        public Melvemex.PlPlacer.Client.BL.ProductLinePlacer.ProductLinePlacer ReadProductlinePlacer() => settings.ProductLinePlacer;

        public void SaveProductlinePlacer(Melvemex.PlPlacer.Client.BL.ProductLinePlacer.ProductLinePlacer productLinePlacer) => settings.ProductLinePlacer = productLinePlacer;

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllText(filePath, JsonConvert.SerializeObject(settings, Formatting.Indented));
        }

        public void Load()
        {
            isFirstApplicationRun = !File.Exists(filePath);
            settings = isFirstApplicationRun
                ? new UserSettings()
                : JsonConvert.DeserializeObject<UserSettings>(File.ReadAllText(filePath)) ?? new UserSettings();
        }

        #region AOBIHEEB… (the same members under the registry-facing names)

        public SecureString BJBDOHACOCGIIHOOFGOEJGKDNFDFNOPPKDDK() => GetDecryptedProxyPassword();

        public string BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF() => KeyValueSettings.GetInstance()[ServiceAddressKey];

        public bool KCCHLIKPELKLNLHNKHBLADKFNDJPAKBDPMPK() => useCache;

        public bool BPECMBGJCKFFCCKGBLAGKCLBNHIDLDLGGNBI() => IsUpdatingNecessary();

        public bool FJMBFJOHDENCMKDONICPFGNOKMDAPMAIAHCK() => IsExtensionDownloadForced();

        public void ENCNOAAOLJGKKDBBBMLEOBHGANEFEFEJNCBL(bool value) => ForceExtensionDownload(value);

        public void CFLNEKICBKHBCLPGBCAJLMOADJKIEOLLPPAM(string localization) => SetLocalization(localization);

        public DateTime NFIDEIAOBKIEIODOMPIGIHNAEMKMKKLNOGDP() => GetCommunicationChannelLastUpdatedDate();

        public void PIFMGJGPKFNONELBEIIACFIHLGGKNIDDIOFE() => Save();

        public void ONPHFMNFNIJBFKOGHFANDFICDICKOGABMEAI() => Load();

        #endregion

        #region JJGBNBDD… (the subscription notice state)

        public string FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN() => settings.SubscriptionSettingsString;

        public void KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL(string state)
        {
            settings.SubscriptionSettingsString = state;
            Save();
        }

        #endregion
    }
}
