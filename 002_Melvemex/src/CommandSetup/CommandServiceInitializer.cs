using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

namespace CommandSetup
{
    public class CommandServiceInitializer
    {
        /// <summary>
        /// This method validates the host state, returns Failed with a message for each refused
        /// case, and otherwise registers the model, settings and helper services in the shared
        /// container and returns Succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Initialize(Autodesk.Revit.UI.ExternalCommandData commandData, Autodesk.Revit.UI.UIDocument uiDocument, AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore settings, CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP configuration, bool checkBlocking = true)
        {
            TextServices.ITextTranslator localizer = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<TextServices.ITextTranslator>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            string appName = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName;
            // The marker-file check runs before the document checks, so a blocked installation is
            // refused even when no document is open; passing checkBlocking as false skips only
            // this check, and the family and schedule checks still apply.
            if (checkBlocking && IsBlockedByMarkerFile(commandData.Application))
            {
                // All three refusal messages use the same localized caption key and an OK button;
                // only the message key differs, and each message is formatted with the application
                // name.
                ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).ShowMessageBox(localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420193, settings.Language, new object[] { appName }), localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761939, settings.Language), MessageBoxButton.OK, 0);
                return Autodesk.Revit.UI.Result.Failed;
            }
            // This null check comes after the marker check but before any use of the document; if
            // there is no active document, the command fails without showing a message, unlike the
            // other refusals.
            if (uiDocument?.Document == null)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            // Family documents are refused with a localized message that names the application,
            // and the command returns Failed before anything is registered in the container.
            if (uiDocument.Document.IsFamilyDocument)
            {
                ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).ShowMessageBox(localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420184, settings.Language, new object[] { appName }), localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761939, settings.Language), MessageBoxButton.OK, 0);
                return Autodesk.Revit.UI.Result.Failed;
            }
            // Schedule views are refused in the same way, so the container is filled only when the
            // active view is not a schedule.
            if (uiDocument.Document.ActiveView is Autodesk.Revit.DB.ViewSchedule)
            {
                ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).ShowMessageBox(localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420272, settings.Language, new object[] { appName }), localizer.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761939, settings.Language), MessageBoxButton.OK, 0);
                return Autodesk.Revit.UI.Result.Failed;
            }
            // This call receives the proxy user name from the settings, together with a value
            // derived from the settings, before the contexts that follow are built.
            global::PlPlacer.WebProxy.WebProxyHelper.SetProxyCredentials(settings.ProxyUserName, settings.GetProxyPassword());
            SignIn.ISignInSession userContext = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<SignIn.ISignInSession>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            global::Autodesk.Revit.ApplicationServices.Application revitApplication = commandData.Application.Application;
            KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM folderContext = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // The application context captures the host version number, build and language at the
            // time the command runs, together with the user and folder contexts resolved just
            // above.
            WebApiClients.IWebApiServiceClient appContext = new WebApiClients.WebApiServiceClient(settings.BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF(), configuration.HCHJOKMGAJDFCOANNHBLGBMHPLLMCPFAAPDC(), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), settings.IsCacheEnabled(), revitApplication.VersionNumber, revitApplication.VersionBuild, revitApplication.Language.ToString(), userContext, folderContext, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<UpdateServices.IUpdateClient>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(WebApiClients.IWebApiServiceClient), appContext);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(global::Autodesk.Revit.DB.Document), uiDocument.Document);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(RevitServices.PlacedElementSelector), new RevitServices.PlacedElementSelector(commandData.Application));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(RevitServices.IIdlingHandlerRegistry), new RevitServices.IdlingHandlerRegistry(commandData.Application));
            // The repository is kept in a local variable because the same instance is both
            // registered and passed to the service built on the next lines; creating a second
            // instance would give that service its own separate repository.
            RevitServices.IPipeTypeFactory documentRepository = new RevitServices.PipeTypeRepository(uiDocument.Document, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<TextServices.IDiameterParser>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(RevitServices.IPipeTypeFactory), documentRepository);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(RevitServices.ITransitionReplacer), new RevitServices.TransitionReplacer(uiDocument.Document, documentRepository));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PlacerContracts.IMepSystemTypeProvider), new RevitServices.MepSystemTypeProvider(uiDocument.Document));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(BendableSchedules.IScheduleProvider), new BendableSchedules.ScheduleProvider(uiDocument.Document));
            // Each registration that resolves an earlier service from the container has to come
            // after that service is registered. This line resolves the service registered on the
            // line above, and the lines below resolve both of them.
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(BendableSchedules.IBendableScheduleProvider), new BendableSchedules.BendableScheduleProvider(uiDocument.Document, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableSchedules.IScheduleProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)), configuration.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE()));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(BendableSchedules.IScheduleFilterValueProvider), new BendableSchedules.ScheduleFilterValueProvider(ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableSchedules.IScheduleProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)), ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableSchedules.IBendableScheduleProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(BendableScheduleSettings.IBendableScheduleParamsSetter), new BendableSchedules.BendableScheduleParamsSetter(uiDocument.Document, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableSchedules.IScheduleFilterValueProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)), ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableSchedules.IScheduleProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PlacerContracts.IScheduleManager), new RevitServices.ScheduleCopier(uiDocument.Document, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacerContracts.IAddInFolderProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)), configuration));
            // One document service instance is registered under its own type and also wrapped by
            // the service registered two lines later, so both registrations share the same
            // instance.
            RevitServices.FamilyFileLoader documentService = new RevitServices.FamilyFileLoader(uiDocument.Document);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(RevitServices.IFamilyFileLoader), documentService);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PlacerContracts.IAddInFamilyLoader), new RevitServices.AddInFamilyLoader(documentService));
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker), new UsageTracking.UsageTracker(uiDocument.Document, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<Melvemex.Statistics.Interfaces.IAnalyticsService>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)), settings, userContext, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<ProjectTracking.IProjectInfoTracker>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))));
            // The flag passed to the platform settings is true only when the configured platform
            // equals the Revit enum value; any other platform value builds the same settings type
            // with false.
            CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IHostPlatform platformSettings = new CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.HostPlatform(configuration.PFPFFELJMBLOFGCAGODMLIKOLIOPNMMOBGNI() == Melvemex.PlPlacer.Shared.Enums.PlatformEnum.Revit);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IHostPlatform), platformSettings);
            // The client service is registered only when this configuration flag is set; when it
            // is not set, nothing is registered for that service type in this method, so consumers
            // must not assume it exists.
            if (configuration.APOCMOFPGMNNFFMMPFKFLABFHKCEAJMJJHGC())
            {
                string language = settings.Language;
                // The suffix stays empty unless the second configuration flag is set, so the
                // formatted client description always receives three arguments: the client id, the
                // settings version and either the suffix or an empty string.
                string suffix = configuration.NNKFHPPGBHBEAEKDLADNHFOGLDFJPKAMADHG() ? MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4412) : string.Empty;
                string clientDescription = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16016), configuration.ClientId, settings.Version, suffix);
                PlacerContracts.IContentBrowserService clientService = new RevitServices.ContentBrowserService(commandData.Application, language, clientDescription);
                ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(PlacerContracts.IContentBrowserService), clientService);
            }
            // The document-level placement services are registered last, after every check has
            // passed, and are always built for the document that was validated above.
            RegisterPlacementServices(uiDocument.Document);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// This method builds one document settings object and one document context, shares them
        /// between the placement service and the placer, and registers both the settings and the
        /// placer in the container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterPlacementServices(Autodesk.Revit.DB.Document document)
        {
            DocumentFamilies.TemporaryFamilyFileProvider documentSettings = new DocumentFamilies.TemporaryFamilyFileProvider(document);
            DocumentFamilies.DocumentFamilyServices documentContext = new DocumentFamilies.DocumentFamilyServices(document, documentSettings);
            RevitServices.FamilyTemplateProvider elementProvider = new RevitServices.FamilyTemplateProvider(document);
            RevitServices.FamilyLoadProgressMonitor helper = new RevitServices.FamilyLoadProgressMonitor();
            global::PlPlacer.FamilyLoading.RevitFamilyLoader placementService = new global::PlPlacer.FamilyLoading.RevitFamilyLoader(elementProvider, documentSettings, documentContext, helper);
            // The document context and the helper passed here are the same instances given to the
            // placement service, so both objects work with one shared state.
            global::Placer.Autorouting.AutoroutingFamilyPlacer placer = new global::Placer.Autorouting.AutoroutingFamilyPlacer(new global::PlPlacer.Placement.AlwaysUpdateAutoRoutingPolicy(), documentContext, placementService, helper);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(FamilyLoadingServices.IFamilyFileProvider), documentSettings);
            ServiceLocation.ServiceRegistryProvider.GetInstance().Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(FamilyTypeCreation.IFamilyTypeCreator), placer);
        }
        /// <summary>
        /// This method returns true when a blocking marker file exists at the per-user or
        /// machine-wide location for the running host version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsBlockedByMarkerFile(global::Autodesk.Revit.UI.UIApplication uiApplication)
        {
            // The marker is looked up in a folder under the per-user application data path, in a
            // subfolder named by the host version number, so a marker placed for one host version
            // does not block the add-in in another version.
            string userMarkerPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16040)), uiApplication.Application.VersionNumber), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16086));
            // The same relative path is also checked under the machine-wide common application
            // data folder, so either a per-user marker or a machine-wide marker is enough to block
            // the command.
            string commonMarkerPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16040)), uiApplication.Application.VersionNumber), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16086));
            // Only the existence of the file is tested and its contents are never read, so an
            // empty file blocks just as well; a missing folder makes File.Exists return false
            // rather than throw.
            return File.Exists(userMarkerPath) || File.Exists(commonMarkerPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommandServiceInitializer()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

    }
}
