/*
 * Builds the add-in's service registry at startup. Each of the three URL readers looks up one
 * entry in the add-in settings and falls back to a built-in default when that entry is empty or
 * whitespace. Initialize checks its arguments and reads the settings object that must already be
 * registered under the container key. It then creates the settings store, sign-in session, window
 * manager, plugin loader, licence builder, notification monitor and analytics service, and adds
 * each under one or more interfaces. RegisterMenuServices runs last because it resolves several of
 * those registrations back from the registry and adds them again under the menu's keys.
 */
using ServiceLocation;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using SignIn;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
using VersionChecking;
using ServiceConnection;
using TextServices;
using ServiceContracts;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar;
using HttpHandlers;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using PlacementProgress;
using NotificationMonitoring;
using PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD;
using AnalyticsModels;
using ClientHelpers;

namespace BrarivoPlPlacer.EntryPoint
{
    /// <summary>
    /// Holds no fields of its own; every object it builds is shared with the rest of the add-in
    /// only through the registry singleton.
    /// </summary>
    public static class Loader
    {
        /// <summary>
        /// Used by the notification monitor and by the analytics service. A setting of "   " counts
        /// as unset, so the default address is returned instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppUrl()
        {
            string appUrl = AddinSettings.GetInstance()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8272)];

            if (!string.IsNullOrWhiteSpace(appUrl))
                return appUrl;
            else
                return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8280);
        }

        /// <summary>
        /// Same lookup-with-default pattern as GetAppUrl, for a different setting; its only caller
        /// is the plugin loader in Initialize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPluginUrl()
        {
            string appUrl = AddinSettings.GetInstance()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8498)];

            if (!string.IsNullOrWhiteSpace(appUrl))
                return appUrl;
            else
                return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8508);
        }

        /// <summary>
        /// The setting is read again on every get, so a changed setting takes effect at the next
        /// read; the sign-in settings read it once.
        /// </summary>
        private static string ServiceUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string appUrl = AddinSettings.GetInstance()[OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8422)];

                if (!string.IsNullOrWhiteSpace(appUrl))
                    return appUrl;
                else
                    return OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8432);
            }
        }

        /// <summary>
        /// A whitespace-only version string is rejected just like null, with ArgumentNullException.
        /// The same window handle is passed to the proxy, the sign-in session, the window manager,
        /// the licence builder and the notification monitor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(string revitVersion, IExceptionPolicyConfigurator loaderProxy, nint handle)
        {
            if (string.IsNullOrWhiteSpace(revitVersion))
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8636));

            if (loaderProxy == null)
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8684));

            // The settings object is used below without a null check, so it has to be in the
            // registry under the container key before Initialize runs.
            var settings = ServiceRegistryProvider.GetInstance().GetService<KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            // This single store instance is registered under several interfaces and keys, so every
            // reader shares its state.
            IUserSettingsStore logConfig = new Melvemex.PlPlacer.Implementation.MyResources(settings.AppName, settings.NNKFHPPGBHBEAEKDLADNHFOGLDFJPKAMADHG());

            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IUserSettingsStore), logConfig);
            // The dialogs reach the same store and a translator under their readable interfaces.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(global::PlPlacer.Settings.ISettingsManager), logConfig);
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(global::PlPlacer.Translation.ITranslationManager), new global::PlPlacer.Translation.TranslationManager());
            // The proxy is registered first and only then configured with the version and handle.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IExceptionPolicyConfigurator), loaderProxy);
            loaderProxy.Configure(revitVersion, handle);

            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(TextServices.ITextTranslator), new Melvemex.PlPlacer.Shared.Translation.TranslationProvider());
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(TextServices.IDiameterParser), new global::PlPlacer.Parsing.DiameterParser());
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(VersionChecking.IVersionChecker), new VersionChecking.VersionChecker());

            // The session takes its client id, secret and scope from the settings object and its
            // address from ServiceUrl. Its error-handler chain runs from ProxyErrorHandler through
            // ServiceErrorHandler to InnerNetworkHandler.
            ISignInSession configuration = new SignInSession(new SignInSettings()
            {
                ClientId = settings.ClientId,
                Scope = settings.PLEMFJKCNDBLJJJCHELCMBDMKEFHEMKAJDKA(),
                ClientSecret = settings.ClientSecret,
                ServiceUrl = ServiceUrl,
            }, new ProxyErrorHandler(new ServiceErrorHandler(new InnerNetworkHandler())), handle);

            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(SignIn.ISignInSession), configuration);

            // One instance serves as add-in window manager, registered-window manager, message box
            // provider and, later, about, dialog and message box service.
            var cloudApiOptions = new AddInWindowManager(handle);

            // Must be registered before the analytics step below, which resolves this account back
            // from the registry.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(ServiceContracts.IAuthenticationInfo), global::PlPlacer.Model.AnalyticsAccount.GetDefault());

            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager), cloudApiOptions);
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IRegisteredWindowManager), cloudApiOptions);
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider), cloudApiOptions);
            
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PlacementProgress.IExtendedCircularProgressBarViewModel), new ExtendedCircularProgressBarViewModel());

            // Gets its own fresh handler chain wrapped by the session's authorization handler, so
            // plugin requests carry the signed-in session.
            var pluginLoader = new OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO(GetPluginUrl(), configuration.CreateAuthorizationHandler(new ProxyErrorHandler(new ServiceErrorHandler(new InnerNetworkHandler()))));

            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN), pluginLoader);

            JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM loaderBuilder;
            // The generic variant needs the store as JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP; an
            // explicit cast like this throws InvalidCastException at run time if the store does
            // not implement that type.
            if (settings.IsGeneric)
                loaderBuilder = new PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB(pluginLoader, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8734), settings.ClientId, 7, handle, (JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP)logConfig, true);
            else
                loaderBuilder = new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(pluginLoader);

            // Registered under the shared base type, so later consumers, including the session
            // manager in RegisterMenuServices, receive whichever variant was chosen.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), loaderBuilder);

            // Wraps the same session; this one instance is both registered and handed to the
            // notification monitor.
            var loaderSelector = new SessionBrowserHandler(configuration);
            
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(NotificationMonitoring.ISignInBrowserHandler), loaderSelector);
            // The last-seen date, localization and language are read from the store once, here at
            // construction. The monitor also gets its own authorization handler built on a fresh
            // handler chain.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(NotificationMonitoring.INotificationMonitor),
                new NotificationMonitor(
                    GetAppUrl(),
                    logConfig.GetNewsLastSeenDate(),
                    loaderSelector,
                    configuration.CreateAuthorizationHandler(
                        new ProxyErrorHandler(
                            new ServiceErrorHandler(
                                new InnerNetworkHandler()))),
                        logConfig.Localization,
                        logConfig.Language,
                        handle,
                        30,
                        20));

            // Pairs the settings store with the chosen licence builder.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI), new CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG(logConfig, loaderBuilder));

            // The model carries the container key, the application name from the settings object,
            // the version from the store and the host version passed in.
            var modelName = new AnalyticsModel();

            modelName.SetContainerKey(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            modelName.ApplicationName = settings.IOHOPHCCHMAFGGJBFPDCELEDIMDBEOLGOMAA();
            modelName.SetApplicationVersion(logConfig.Version);

            modelName.RevitVersion = revitVersion;

            // Resolves the account registered above rather than calling GetDefault again, so
            // analytics uses whatever instance is registered under that interface.
            ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(Melvemex.Statistics.Interfaces.IAnalyticsService), CreateAnalyticsService(
                ServiceRegistryProvider.GetInstance().GetService<IAuthenticationInfo>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)),
                modelName));

            // Must stay last: it reads the analytics service, notification monitor and text
            // translator back from the registry.
            RegisterMenuServices(settings, logConfig, configuration, cloudApiOptions, loaderBuilder);
        }

        /// <summary>
        /// The analytics service: its event addresses are relative to the application service
        /// address of the key/value settings, as the loader's other clients take theirs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Odyssey.Service.AnalyticsService CreateAnalyticsService(IAuthenticationInfo account, AnalyticsModel model)
        {
            // The Uri constructor throws UriFormatException if the configured address is not a
            // valid absolute URI. This chain starts from a plain HttpClientHandler wrapped only by
            // ProxyErrorHandler.
            return new Odyssey.Service.AnalyticsService(account, model, new ProxyErrorHandler(new HttpClientHandler()), new Uri(GetAppUrl()));
        }

        /// <summary>
        /// The services the main form's menus and dialogs resolve, each under the key its reader
        /// uses: the hamburger menu reads its own key, the dialogs the container key (1718).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RegisterMenuServices(KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP branding, IUserSettingsStore settingsStore,
            ISignInSession session, AddInWindowManager windowManager, JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM licence)
        {
            // A fixed literal key, separate from the container key; the same object can be
            // registered under both keys, as the settings store and window manager are.
            const string menuKey = "638B5076-3A04-4A05-B85E-81433DCE7CEB";
            string key = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);
            var registry = ServiceRegistryProvider.GetInstance();

            // Each GetService here reads a registration made earlier in Initialize, so this method
            // cannot run before those registrations.
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Managers.IAnalyticsManager), registry.GetService<Melvemex.Statistics.Interfaces.IAnalyticsService>(key));
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Authentication.IAuthenticationManager), session);
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.CommunicationChannel.ICommunicationChannelManager), registry.GetService<INotificationMonitor>(key));
            registry.Add(menuKey, typeof(global::PlPlacer.Settings.ISettingsManager), settingsStore);
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Services.IAboutService), windowManager);
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.AppInfo.IApplicationInfo), branding);
            // The mail service is built with the address taken from the settings object.
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Mail.IMailService), new Melvemex.UIPlPlacer.Client.BL.Mail.MailService(branding.GetMailAddress()));
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Translations.ITranslator), registry.GetService<TextServices.ITextTranslator>(key));
            // The selectors read their log and dialogs unkeyed, and the translator under their own literal key.
            registry.Register(typeof(Melvemex.UIPlPlacer.Shared.UL.CommandManager.IClientLogger), new Melvemex.UIPlPlacer.Shared.UL.CommandManager.ClientLogger());
            // Register adds without a key, unlike Add, which stores under the given key.
            registry.Register(typeof(Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows.IDialogService), windowManager);
            // The same translator instance is exposed under a third interface and a third key.
            registry.Add("KERNEL_BINDING_KEY", typeof(Melvemex.UIPlPlacer.Shared.DL.ILanguageResourceService), registry.GetService<TextServices.ITextTranslator>(key));
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService), windowManager);
            registry.Add(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Session.ISessionManager), licence);

            // From here on, registrations go under the container key that the dialogs read.
            registry.Add(key, typeof(global::PlPlacer.Dialogs.IMessageBoxDialogService), windowManager);
            registry.Add(key, typeof(global::PlPlacer.Tags.ITagManager), new global::PlPlacer.Tags.TagManager());
            // Built once and registered under both the cache and file-store interfaces, so both
            // share one cache.
            var familyFileStore = new global::PlPlacer.Placement.FamilyFileStore(string.Empty);
            registry.Add(key, typeof(Melvemex.PlPlacer.BusinessLayer.Interfaces.ICacheManager), familyFileStore);
            registry.Add(key, typeof(global::PlPlacer.Download.IFamilyFileStore), familyFileStore);
            registry.Add(key, typeof(global::PlPlacer.Documents.IFamilyDocumentRegistry), new global::PlPlacer.Documents.FamilyDocumentRegistry());
            registry.Add(key, typeof(Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService), windowManager);
            registry.Add(key, typeof(Melvemex.Apps.PresentationFramework.Settings.IAppSettingsManager), settingsStore);
            // Wraps the settings object so the environment exposes its values.
            registry.Add(key, typeof(Melvemex.ULPlPlacerSystem.Vendor.IAppEnvironment), new Melvemex.ULPlPlacerSystem.Vendor.AppEnvironment(branding));
        }
    }
}
