namespace RevitServices
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Reflection;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using Autodesk.Revit.UI;
    using System.Linq;
    using System.Collections.Generic;
    using ServiceLocation;
    using HostInfo;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using PlacerContracts;
    using TextSettings;
    using ExceptionManagement;
    using ExceptionPolicyConfiguration;
    using UpdateServices;
    using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
    using ProjectTracking;
    using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
    using AddInRibbon = BrarivoPlPlacer.Revit.RibbonAPI;
    using BitmapImageConverter = Converters.ImageToBitmapImageConverter;
    using ProjectTracker = ProjectTracking.ProjectInfoTracker;
    using AutoUpdateConfiguration = Melvemex.AutoUpdate.UpdateConfiguration;
    using AutoUpdater = Melvemex.AutoUpdate.AutoUpdateManager;
    using RibbonManagement;
    using ServiceConnection;
    using Melvemex.RevitPLiP.Platform;
    using Melvemex.RevitPLiP.NodeSolver;
    using Melvemex.RevitPLiP.Platform.AlviNixBrowser;

    public static class PlacerStartup
    {
        private static Dispatcher dispatcher;
        private static UIControlledApplication application;

        /// <summary>
        /// Detaches OnClientEvent at shutdown, in case the event never fired and the handler is
        /// still attached. It always returns Succeeded.
        /// </summary>
        public static Result OnShutdown(UIControlledApplication a)
        {
            ServiceRegistryProvider.GetInstance()
                .GetService<IUpdateClient>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .RemoveStatusChangedHandler(new EventHandler(OnClientEvent));
            return Result.Succeeded;
        }

        public static Result OnStartup(UIControlledApplication a)
        {
            try
            {
                // This is kept for HideOtherVersionButtons, which runs later, outside OnStartup,
                // and needs the application to look up ribbon panels.
                application = a;
                // The host finders read the views the user worked in from the start on.
                global::PlPlacer.ViewHistoryTracker.Initialize(a);
                // This captures the dispatcher of the thread running startup, so OnClientEvent can
                // later marshal ribbon changes back to it.
                dispatcher = Dispatcher.CurrentDispatcher;
                // This copy's assembly file name becomes part of the split button name. That name
                // differs between installed copies, and the hiding step relies on that.
                string fileName = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
                KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP settings = ServiceRegistryProvider.GetInstance()
                    .GetService<KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
                IAddinWindowManager windowService = new AddInWindowManager(Autodesk.Windows.ComponentManager.ApplicationWindow);
                string language = ((IHostVersionProvider)new HostVersionInfo(a)).GetVersionNumber();
                ExceptionPolicyConfigurator resources = new ExceptionPolicyConfigurator();
                global::BrarivoPlPlacer.EntryPoint.Loader.Initialize(language, resources, Autodesk.Windows.ComponentManager.ApplicationWindow);

                // Services are registered before the client is built and before any button exists,
                // so later lookups under the same key can resolve them.
                ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IProjectInfoTracker), new ProjectTracker());
                ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(DIOPHPHBGDCKANOOBPBFILLFPDGABJMOOBHD), new MGICCAMAACJGCAIEKAMFAOOLPBGCAOGLDMHN(new AMCDHAMNNCFHJFNFFKKGGKNCIPMKIIEBJAJC()));
                ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IAddInFolderProvider), new AddInFolderProvider(language));
                SharedSettings.SetHostVersion(language);

                // The client is created after the language and resources are set up and the
                // services are registered. It gets the window service so it can show UI.
                IUpdateClient client = new AutoUpdater(
                    new AutoUpdateConfiguration(settings.PNOLKAAFGMLGKLIAKKFHEIFCFLGNGLIGOEEJ(), Assembly.GetExecutingAssembly(), settings.AppName),
                    (IMessageBoxProvider)windowService,
                    0,
                    (DelegatingHandler)null);
                // The handler is attached before the client is registered. OnClientEvent removes
                // it again on the first call, and OnShutdown removes it too if the event never
                // fired.
                client.AddStatusChangedHandler(new EventHandler(OnClientEvent));
                // Registers the client under the same key. OnShutdown and OnClientEvent fetch it
                // back through this registration.
                ServiceRegistryProvider.GetInstance().Add(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718), typeof(IUpdateClient), client);

                BitmapImageConverter imageConverter = new BitmapImageConverter();
                RibbonPanel panel = ((IRibbonPanelProvider)new AddInRibbon(a, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)))
                    .EnsureRibbonPanel(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10042), settings.JOFAJLJOJMKIOBMLKNDCDJIMLCGPKHEHIDPA());

                // The name is built from the same format and arguments as in
                // HideOtherVersionButtons. Changing one without the other would let this copy hide
                // its own button or miss the others.
                SplitButtonData splitButtonData = new SplitButtonData(
                    string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10066), OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10082), fileName),
                    settings.ADAOCCIONGDOJIHKGLOJNEGPMACPOGGLDDOG());
                // The returned item is cast to SplitButton. If the cast fails, the next line
                // throws and the catch below returns Failed.
                SplitButton splitButton = panel.AddItem(splitButtonData) as SplitButton;
                BitmapSource largeImage = imageConverter.Convert(settings.LIBNKFNCIHLEJLBEFOLABFENEDJMEGKLNAKF(), null, null, null) as BitmapSource;
                splitButton.LargeImage = largeImage;
                // The small image reuses the large bitmap, so the split button shows the same
                // picture at both sizes.
                splitButton.Image = largeImage;

                Type placerCommand = typeof(ProductLinePlacerCommand);
                // Each button name gets the same prefix plus the command type name, which keeps
                // names unique within the split button.
                PushButtonData placerData = new PushButtonData(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10098) + placerCommand.Name,
                    settings.ADAOCCIONGDOJIHKGLOJNEGPMACPOGGLDDOG(),
                    Assembly.GetExecutingAssembly().Location,
                    placerCommand.FullName);
                PushButton placerButton = splitButton.AddPushButton(placerData);
                placerButton.Image = imageConverter.Convert(settings.FCJENKPEDFHGDIOMJMBAPAADNHIAJOAPHPFA(), null, null, null) as BitmapSource;
                placerButton.LargeImage = imageConverter.Convert(settings.LIBNKFNCIHLEJLBEFOLABFENEDJMEGKLNAKF(), null, null, null) as BitmapSource;
                placerButton.ToolTip = settings.OGJGKPDALEFAANJHPCOCONHJOLCKLODOFFPF();

                // This optional tool is added only when the setting is on. Its command may live in
                // another assembly, so its own assembly location is used.
                if (settings.JNGBHBKNDAAHHFCACCBAGKJBLFOHEGMEGFLB())
                {
                    Type nodeSolverCommand = typeof(NodeSolverCommand);
                    PushButtonData nodeSolverData = new PushButtonData(
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10098) + nodeSolverCommand.Name,
                        settings.IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE(),
                        nodeSolverCommand.Assembly.Location,
                        nodeSolverCommand.FullName);
                    PushButton nodeSolverButton = splitButton.AddPushButton(nodeSolverData);
                    nodeSolverButton.Image = imageConverter.Convert(settings.EJHMJEJIKKMFHFMCBOIADENECGFAAAGKBECJ(), null, null, null) as BitmapSource;
                    nodeSolverButton.LargeImage = imageConverter.Convert(settings.JOMEDBFPMJCGIHGFCIGPDPABJNIHFAEELLNM(), null, null, null) as BitmapSource;
                    nodeSolverButton.ToolTip = settings.JOFAJLJOJMKIOBMLKNDCDJIMLCGPKHEHIDPA();
                }

                // Same pattern as above for the second optional tool. If both settings are off,
                // the split button holds only the placer.
                if (settings.APOCMOFPGMNNFFMMPFKFLABFHKCEAJMJJHGC())
                {
                    Type browserCommand = typeof(AlviNixBrowserCommand);
                    PushButtonData browserData = new PushButtonData(
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10098) + browserCommand.Name,
                        settings.EKFAGDNBOFKOAKAOLOCGMAFEAPHNNAOICIEJ(),
                        browserCommand.Assembly.Location,
                        browserCommand.FullName);
                    PushButton browserButton = splitButton.AddPushButton(browserData);
                    browserButton.Image = imageConverter.Convert(settings.COPFFLDCGNGIPJHJLCEBNIOECIBEKLMHOCDE(), null, null, null) as BitmapSource;
                    browserButton.LargeImage = imageConverter.Convert(settings.KGKCBMDNICHAJMLKJBHJDJOCFBAJILKGENMB(), null, null, null) as BitmapSource;
                    browserButton.ToolTip = settings.JOFAJLJOJMKIOBMLKNDCDJIMLCGPKHEHIDPA();
                }

                return Result.Succeeded;
            }
            catch (Exception exception)
            {
                // Any startup error is reported through the registered service. Startup then
                // returns Failed instead of letting the exception propagate to Revit.
                ExceptionPolicies.HandleException(
                    ServiceRegistryProvider.GetInstance()
                        .GetService<IExceptionPolicyConfigurator>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                        .GetPolicyName(),
                    exception);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Hides the ribbon items that other installed copies of this plugin have added. Their
        /// names are built from the same format as this copy's split button name, so the prefix
        /// before the first underscore is shared across copies. Any failure is swallowed, because
        /// hiding is cosmetic and runs from a dispatcher callback.
        /// </summary>
        private static void HideOtherVersionButtons()
        {
            string splitButtonName = string.Format(
                OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10066),
                OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10082),
                Path.GetFileName(Assembly.GetExecutingAssembly().Location));
            try
            {
                RibbonPanel panel = application.GetRibbonPanels(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10042))
                    .FirstOrDefault(it => it.Name.Equals(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1160)));
                // Split with no underscore present returns the whole name as element 0, so
                // ElementAt(0) never throws here.
                string buttonNamePrefix = splitButtonName.Split('_').ElementAt(0);
                // Only visible items are picked, so items that are already hidden are skipped. The
                // match ignores case because names from other copies may differ only in casing.
                List<RibbonItem> items = panel?.GetItems()?
                    .Where(x => (x.Name.StartsWith(string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16184), buttonNamePrefix), StringComparison.OrdinalIgnoreCase)
                                 || x.Name.StartsWith(string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16196), buttonNamePrefix), StringComparison.OrdinalIgnoreCase))
                                && !x.Name.Equals(splitButtonName, StringComparison.Ordinal)
                                && x.Visible)
                    .ToList();
                // panel is null when no panel of that name exists on the tab. The null-conditional
                // chain then yields null, and the empty list makes the loop do nothing.
                if (items == null)
                {
                    items = new List<RibbonItem>();
                }
                foreach (RibbonItem item in items)
                {
                    item.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the client event. It first detaches itself, so the work below runs at most once
        /// per subscription, even if the client raises the event again.
        /// </summary>
        private static void OnClientEvent(object sender, EventArgs e)
        {
            ServiceRegistryProvider.GetInstance()
                .GetService<IUpdateClient>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .RemoveStatusChangedHandler(new EventHandler(OnClientEvent));
            // The work is queued to the dispatcher captured in OnStartup. Ribbon and window
            // objects are touched there, so they are touched on the UI thread even when the event
            // fires on another thread. Hiding the other copies' buttons comes before the two
            // window-service calls.
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                HideOtherVersionButtons();
                ServiceRegistryProvider.GetInstance()
                    .GetService<IAddinWindowManager>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                    .CloseOpenDialogs();
                ServiceRegistryProvider.GetInstance()
                    .GetService<IAddinWindowManager>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                    .CloseContentBrowser();
            }));
        }
    }
}
