using System.Collections.Generic;
using System.Drawing;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace Melvemex.PlPlacer.Client.Branding
{
    /// <summary>
    /// The vendor branding the Revit entry application fills in and registers under the container
    /// key; the startup, the loader and the command setup read it back through KEFCJNGO…. Each
    /// getter returns what its setter was given: the ribbon panel name, the button texts, icons
    /// and tooltip, the flags of the two optional buttons, and the addresses and names of the
    /// product. The plain product data (names, client credentials, scope, logo) is AppInfo's.
    /// </summary>
    public class BrandingContainer : global::PlPlacer.Models.AppInfo, KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP
    {
        private string productKey;
        private string shortName;
        private string serviceUrl;
        private string mailAddress;
        private string supportMailAddress;
        private string tabName;
        private string panelName;
        private string websiteUrl;
        private string manualName;
        private string licenceTerms;
        private Image iconFam16;
        private Image iconFam32;
        private Image iconExcelFam16;
        private Image iconExcelFam32;
        private Image logoPM;
        private Image logoPMLicenseExpired;
        private bool showExcelImport;
        private bool showSetupAssistant;
        private bool showAbout;

        /// <summary>
        /// The sign-in scope (space-separated, as OpenID Connect asks): "openid" for the user info
        /// the session reads, "offline_access" for the refresh token it stores.
        /// </summary>
        public BrandingContainer() => Scope = "openid offline_access";

        public void SetProductKey(string value) => productKey = value;

        public void SetShortName(string value) => shortName = value;

        public void SetServiceUrl(string value) => serviceUrl = value;

        public void SetMailAddress(string value) => mailAddress = value;

        public void SetSupportMailAddress(string value) => supportMailAddress = value;

        public void SetTabName(string value) => tabName = value;

        public void SetPanelName(string value) => panelName = value;

        public void SetWebsiteUrl(string value) => websiteUrl = value;

        public void SetManualName(string value) => manualName = value;

        public void SetLicenceTerms(string value) => licenceTerms = value;

        public void SetIconFam16(Image value) => iconFam16 = value;

        public void SetIconFam32(Image value) => iconFam32 = value;

        public void SetIconExcelFam16(Image value) => iconExcelFam16 = value;

        public void SetIconExcelFam32(Image value) => iconExcelFam32 = value;

        public void SetLogoPM(Image value) => logoPM = value;

        public void SetLogoPMLicenseExpired(Image value) => logoPMLicenseExpired = value;

        public void SetShowExcelImport(bool value) => showExcelImport = value;

        public void SetShowSetupAssistant(bool value) => showSetupAssistant = value;

        public void SetShowAbout(bool value) => showAbout = value;

        /// <summary>
        /// True only when the licence layer grants the use: the licence object the loader registers
        /// under the container key says the subscription is valid. Before the loader has run there
        /// is none, so the answer is no.
        /// </summary>
        public bool IsLicensed()
        {
            try
            {
                return ServiceRegistry.GetInstance().Resolve<JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK();
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        public void SetClientId(string clientId) => ClientId = clientId;

        public string GetMailAddress() => mailAddress;

        public string GetWebsiteUrl() => websiteUrl;

        /// <summary>The product key: the web API key of the content requests.</summary>
        public string HCHJOKMGAJDFCOANNHBLGBMHPLLMCPFAAPDC() => productKey;

        /// <summary>The entry application is Revit's, so the platform is Revit.</summary>
        public Melvemex.PlPlacer.Shared.Enums.PlatformEnum PFPFFELJMBLOFGCAGODMLIKOLIOPNMMOBGNI() => Melvemex.PlPlacer.Shared.Enums.PlatformEnum.Revit;

        public string EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE() => shortName;

        public string IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE() => AppName;

        public string CHIMJMEOPGNKMAPCFDCKABLPMOJLINODPMKL() => AppName;

        public string KKINPLDMPOLDHFKCHPJGBFCKPNKAOLNAIPDG() => AppName;

        public string IOHOPHCCHMAFGGJBFPDCELEDIMDBEOLGOMAA() => shortName;

        public string PLEMFJKCNDBLJJJCHELCMBDMKEFHEMKAJDKA() => Scope;

        public string PNOLKAAFGMLGKLIAKKFHEIFCFLGNGLIGOEEJ() => serviceUrl;

        public string JOFAJLJOJMKIOBMLKNDCDJIMLCGPKHEHIDPA() => panelName;

        public string ADAOCCIONGDOJIHKGLOJNEGPMACPOGGLDDOG() => shortName;

        public string EKFAGDNBOFKOAKAOLOCGMAFEAPHNNAOICIEJ() => tabName;

        public string OGJGKPDALEFAANJHPCOCONHJOLCKLODOFFPF() => licenceTerms;

        public Image FCJENKPEDFHGDIOMJMBAPAADNHIAJOAPHPFA() => iconFam16;

        public Image LIBNKFNCIHLEJLBEFOLABFENEDJMEGKLNAKF() => iconFam32;

        public Image EJHMJEJIKKMFHFMCBOIADENECGFAAAGKBECJ() => iconExcelFam16;

        public Image JOMEDBFPMJCGIHGFCIGPDPABJNIHFAEELLNM() => iconExcelFam32;

        public Image COPFFLDCGNGIPJHJLCEBNIOECIBEKLMHOCDE() => logoPM;

        public Image KGKCBMDNICHAJMLKJBHJDJOCFBAJILKGENMB() => logoPMLicenseExpired;

        public bool JNGBHBKNDAAHHFCACCBAGKJBLFOHEGMEGFLB() => showExcelImport;

        public bool APOCMOFPGMNNFFMMPFKFLABFHKCEAJMJJHGC() => showSetupAssistant;

        public bool NNKFHPPGBHBEAEKDLADNHFOGLDFJPKAMADHG() => showAbout;

        /// <summary>The startup sets no development branding, so the production services are used.</summary>
        public bool IsDevelopment() => false;
    }
}
