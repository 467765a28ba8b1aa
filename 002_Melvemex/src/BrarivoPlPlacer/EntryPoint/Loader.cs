using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
using KFHDMMBLEDCOBNBMKPPCBJJFONMAAPEEGPHC;
using HKOKDCDLCCONNIIEDOJGAPJBEJJMAHBKBLFM;
using PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG;
using LICDAKJBKEFLEELHDHCCBJODOBOKBGNKNPJI;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar;
using OEHINCHKFHJPPKLMOCELOEPPDFFMBFBLJFMN;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using CACFEMLEDKEKJMECOLBODBHOMCKELKKBFJLH;
using IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK;
using PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD;
using PEKMCIDMGJKOPKBIKHPJFOKDGMJBJAFACGMP;
using DFIAHOECOFLNIKNAEANCFMIMOONCNIGLJJIO;

namespace BrarivoPlPlacer.EntryPoint
{
    public static class Loader
    {
        /// <summary>
        /// Inlining is turned off here, as it is on every member of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppUrl()
        {
            // An empty, null or whitespace-only setting falls back to the built-in value. This
            // method never returns a setting made only of whitespace.
            string appUrl = GLMDIPGOMOFDMPOGHMCDDFLADGDNLCIHGJCD.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8272)];

            if (!string.IsNullOrWhiteSpace(appUrl))
                return appUrl;
            else
                return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8280);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPluginUrl()
        {
            // Same fallback rule as the app address. A setting that is blank or only whitespace
            // gives way to the built-in value.
            string appUrl = GLMDIPGOMOFDMPOGHMCDDFLADGDNLCIHGJCD.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8498)];

            if (!string.IsNullOrWhiteSpace(appUrl))
                return appUrl;
            else
                return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8508);
        }

        private static string ServiceUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The value is read again on every get, never cached, so each caller sees the
                // current setting or the fallback.
                string appUrl = GLMDIPGOMOFDMPOGHMCDDFLADGDNLCIHGJCD.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8422)];

                if (!string.IsNullOrWhiteSpace(appUrl))
                    return appUrl;
                else
                    return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8432);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(string revitVersion, PNCJNMAIJNBILAILPAKNPJECEAEJBCDDAIDJ loaderProxy, nint handle)
        {
            // Whitespace is rejected as well as null and empty. The version is later copied into
            // the model, so a blank value never gets that far.
            if (string.IsNullOrWhiteSpace(revitVersion))
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8636));

            // The proxy is registered and used right away, so a null proxy has to be rejected
            // before any registration happens.
            if (loaderProxy == null)
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8684));

            // Every registration in this method goes through the container with the same key
            // argument. The settings read here feed the log configuration, the client credentials
            // and the loader choice further down.
            var settings = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            // One log configuration instance is registered under its interface. It is also passed
            // directly to the loader builder, the selector options and the model below.
            AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO logConfig = new Melvemex.PlPlacer.Implementation.MyResources(settings.AppName, settings.NNKFHPPGBHBEAEKDLADNHFOGLDFJPKAMADHG());

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO), logConfig);
            // The dialogs reach the same store and a translator under their readable interfaces.
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(global::PlPlacer.Settings.ISettingsManager), logConfig);
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(global::PlPlacer.Translation.ITranslationManager), new global::PlPlacer.Translation.TranslationManager());
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PNCJNMAIJNBILAILPAKNPJECEAEJBCDDAIDJ), loaderProxy);
            // The proxy is registered before Configure runs, so anything resolved during Configure
            // can already find it. Configure gets the version that was checked above.
            loaderProxy.Configure(revitVersion, handle);

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG.CPGHLEMGPINBBCLBCBAENBDHDIDIONIDKCCP), new Melvemex.PlPlacer.Shared.Translation.TranslationProvider());
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG.EKDPPJNDIEGHNGHEBHNOCALOKNEJPPPNALAE), new global::PlPlacer.Parsing.DiameterParser());
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(KFHDMMBLEDCOBNBMKPPCBJJFONMAAPEEGPHC.IVersionChecker), new KFHDMMBLEDCOBNBMKPPCBJJFONMAAPEEGPHC.PJCJPOOBKMNNDFGDALKDONBFKDMBPBINJEBJ());

            // ServiceUrl is read here, when the configuration is built. A change to the setting
            // after this point does not reach this configuration.
            OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH configuration = new FNFIEBLONAJPMJLEGHCMGKBCDKBDBHIHLLJC(new PKFIDDEPCJMNGLHNGGFAMECIPBLHKPIPDDHH()
            {
                ClientId = settings.ClientId,
                Scope = settings.PLEMFJKCNDBLJJJCHELCMBDMKEFHEMKAJDKA(),
                ClientSecret = settings.ClientSecret,
                ServiceUrl = ServiceUrl,
            }, new KCHBJECOEDPKHLMJCDCLJNHFJLMEDBIGKOOM(new EGDDHEIABFNIEJCPJEOKECKDOCKFFMICJECO(new IAHDCLKMDNCJEKBJKMHCHLOPDANEDNCJHIMG())), handle);

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH), configuration);

            // One options instance is built from the handle and registered under three types, so
            // all three resolve to the same object.
            var cloudApiOptions = new AEMDLNKACIMIGGAJGFHODHHDBJOEHGOCLFJA(handle);

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(LICDAKJBKEFLEELHDHCCBJODOBOKBGNKNPJI.IAuthenticationInfo), global::PlPlacer.Model.AnalyticsAccount.GetDefault());

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.DDGPPHEIPIBCBCHMJMBEDJHKFCLCNKODFIKI), cloudApiOptions);
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.DGEODAFAFMCINDDBDOMOIFANGILEDNJIODDL), cloudApiOptions);
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.INFGEGFMFJEJIINMHHNFGNPNOGAINPNECJCG), cloudApiOptions);
            
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CACFEMLEDKEKJMECOLBODBHOMCKELKKBFJLH.LLDMIOAPHKEMDMFOFJFPPLBCFMNCCEOKNEIM), new ExtendedCircularProgressBarViewModel());

            // Every call to the configuration method gets its own three-level handler chain. The
            // plugin loader, the selector options and the configuration itself never share a
            // handler instance.
            var pluginLoader = new OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO(GetPluginUrl(), configuration.ECBLJMKAIDBGHKDFMFNPHEPLPLAIFPCEABKH(new KCHBJECOEDPKHLMJCDCLJNHFJLMEDBIGKOOM(new EGDDHEIABFNIEJCPJEOKECKDOCKFFMICJECO(new IAHDCLKMDNCJEKBJKMHCHLOPDANEDNCJHIMG()))));

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN), pluginLoader);

            JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM loaderBuilder;
            // The settings flag picks which loader builder is registered. Only the generic branch
            // takes the client id, the log configuration cast to the second interface and the
            // handle. The other branch gets only the plugin loader.
            if (settings.IsGeneric)
                loaderBuilder = new PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB(pluginLoader, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8734), settings.ClientId, 7, handle, (JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP)logConfig, true);
            else
                loaderBuilder = new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(pluginLoader);

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), loaderBuilder);

            // The selector is built from the configuration registered above. The same instance is
            // registered here and also passed into the options object below, so both see one
            // selector.
            var loaderSelector = new CDFAODNOCLJJMEMONJFKJPEMGAALJIJPHLHJ(configuration);
            
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK.GLHOPBIGFEPKIMHLDNCEKILAAAGHAGOIBODK), loaderSelector);
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK.INotificationMonitor),
                new IGEFLNMGHNMNDKKOMCCJDKBJBOAOAEIEKDOL(
                    GetAppUrl(),
                    logConfig.NFIDEIAOBKIEIODOMPIGIHNAEMKMKKLNOGDP(),
                    loaderSelector,
                    configuration.ECBLJMKAIDBGHKDFMFNPHEPLPLAIFPCEABKH(
                        new KCHBJECOEDPKHLMJCDCLJNHFJLMEDBIGKOOM(
                            new EGDDHEIABFNIEJCPJEOKECKDOCKFFMICJECO(
                                new IAHDCLKMDNCJEKBJKMHCHLOPDANEDNCJHIMG()))),
                        logConfig.Localization,
                        logConfig.Language,
                        handle,
                        30,
                        20));

            // This reuses the same logConfig and loaderBuilder instances that were registered
            // earlier. Registering a new builder under that type without updating this line would
            // leave the two out of step.
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI), new CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG(logConfig, loaderBuilder));

            var modelName = new OCDHJAKGBBEIHICJBDELGFJFPNPHEPKCNONB();

            // The model is filled in before it is passed to the registration below, so every field
            // has to be set here.
            modelName.PJLAIAMHFBCIFMPAKGIBFAAAPHBPHKCCDIOI(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            modelName.ApplicationName = settings.IOHOPHCCHMAFGGJBFPDCELEDIMDBEOLGOMAA();
            modelName.HEBEMBFPHHOFFCCNHMIGHDLHMBKFLEOLMEAG(logConfig.Version);

            modelName.RevitVersion = revitVersion;

            // This resolves the instance registered by the earlier call under the same type, so
            // that registration has to stay above this one. The model built just above and a new
            // handler wrapping its own HttpClientHandler are passed in with it.
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(Melvemex.Statistics.Interfaces.IAnalyticsService), CreateAnalyticsService(
                JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<IAuthenticationInfo>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)),
                modelName));

            RegisterMenuServices(settings, logConfig, configuration, cloudApiOptions, loaderBuilder);
        }

        /// <summary>
        /// The analytics service: its event addresses are relative to the application service
        /// address of the key/value settings, as the loader's other clients take theirs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Odyssey.Service.AnalyticsService CreateAnalyticsService(IAuthenticationInfo account, OCDHJAKGBBEIHICJBDELGFJFPNPHEPKCNONB model)
        {
            return new Odyssey.Service.AnalyticsService(account, model, new KCHBJECOEDPKHLMJCDCLJNHFJLMEDBIGKOOM(new HttpClientHandler()), new Uri(GetAppUrl()));
        }

        /// <summary>
        /// The services the main form's menus and dialogs resolve, each under the key its reader
        /// uses: the hamburger menu reads its own key, the dialogs the container key (1718).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RegisterMenuServices(KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP branding, AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO settingsStore,
            OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH session, AEMDLNKACIMIGGAJGFHODHHDBJOEHGOCLFJA windowManager, JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM licence)
        {
            const string menuKey = "638B5076-3A04-4A05-B85E-81433DCE7CEB";
            string key = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);
            var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();

            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Managers.IAnalyticsManager), registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<Melvemex.Statistics.Interfaces.IAnalyticsService>(key));
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Authentication.IAuthenticationManager), session);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.CommunicationChannel.ICommunicationChannelManager), registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<INotificationMonitor>(key));
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(global::PlPlacer.Settings.ISettingsManager), settingsStore);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Services.IAboutService), windowManager);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.AppInfo.IApplicationInfo), branding);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Mail.IMailService), new Melvemex.UIPlPlacer.Client.BL.Mail.MailService(branding.GetMailAddress()));
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Translations.ITranslator), registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG.CPGHLEMGPINBBCLBCBAENBDHDIDIONIDKCCP>(key));
            // The selectors read their log and dialogs unkeyed, and the translator under their own literal key.
            registry.Register(typeof(Melvemex.UIPlPlacer.Shared.UL.CommandManager.IClientLogger), new Melvemex.UIPlPlacer.Shared.UL.CommandManager.ClientLogger());
            registry.Register(typeof(Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows.IDialogService), windowManager);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA("KERNEL_BINDING_KEY", typeof(Melvemex.UIPlPlacer.Shared.DL.ILanguageResourceService), registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG.CPGHLEMGPINBBCLBCBAENBDHDIDIONIDKCCP>(key));
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService), windowManager);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Session.ISessionManager), licence);

            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(global::PlPlacer.Dialogs.IMessageBoxDialogService), windowManager);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(global::PlPlacer.Tags.ITagManager), new global::PlPlacer.Tags.TagManager());
            var familyFileStore = new global::PlPlacer.Placement.FamilyFileStore(string.Empty);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(Melvemex.PlPlacer.BusinessLayer.Interfaces.ICacheManager), familyFileStore);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(global::PlPlacer.Download.IFamilyFileStore), familyFileStore);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(global::PlPlacer.Documents.IFamilyDocumentRegistry), new global::PlPlacer.Documents.FamilyDocumentRegistry());
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService), windowManager);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(Melvemex.Apps.PresentationFramework.Settings.IAppSettingsManager), settingsStore);
            registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(Melvemex.ULPlPlacerSystem.Vendor.IAppEnvironment), new Melvemex.ULPlPlacerSystem.Vendor.AppEnvironment(branding));
        }
    }
}
