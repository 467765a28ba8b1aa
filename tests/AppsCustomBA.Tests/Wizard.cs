// Test harness: joins the setup wizard's model and view models as Burn and Prism do (a stand-in Burn
// engine, a Unity container with Prism's event aggregator and region manager), on Mono's registry and
// folders kept under a throw-away directory. The WPF views cannot run under Mono, so navigation shows a
// plain Screen wired to the screen's view model, as AutoWireViewModel would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using Burn;
using CommonServiceLocator;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Prism.Events;
using Prism.Regions;
using Prism.Unity;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppsCustomBA.Tests
{
    /// <summary>A plain stand-in for a WPF screen, holding its view model as DataContext.</summary>
    public sealed class Screen
    {
        public Screen(string name, object dataContext) { Name = name; DataContext = dataContext; }
        public string Name { get; private set; }
        public object DataContext { get; set; }
    }

    /// <summary>One setup run on a clean registry and clean folders.</summary>
    public sealed class Wizard
    {
        public const string AppName = "Melvemex Tools";
        public const string NewBundle = "{6F0C3F7E-1D6B-4C8E-9A52-3B7D1E0A9C11}";
        public const string OldBundle = "{2B9E8A41-7C3D-4F16-8E05-D4A6C2B1F733}";
        public const string MsiUpgradeCode = "26A34750-966E-4B4C-8B9E-2C2DA3949D6D";   // minimum MSI version 1.3.0.3
        public const string BundleUpgradeCode = "46AA930B-9863-42C4-A65B-499C142CD55C"; // minimum bundle version 1.3.0.3
        public const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        static readonly string[] Screens = { "InstallView", "MoreOptionsView", "CloseProgramsView", "ProcessingView", "ProcessAbortedView", "GeneralMessageView", "CompletedView" };
        static readonly string Root;

        static Wizard()
        {
            // Mono keeps HKCU under $HOME/.mono/registry and reads HOME once at start-up, so test.runsettings
            // gives the test host a throw-away HOME; HKLM and HKU follow MONO_REGISTRY_PATH, read on first use.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!home.EndsWith(Path.Combine("AppsCustomBA.Tests", "home")))
                throw new InvalidOperationException("Run through dotnet test: test.runsettings sets the test host's HOME, where Mono keeps HKEY_CURRENT_USER.");
            Root = Path.GetDirectoryName(home);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "machine"));
        }

        public readonly BurnEngine Engine = new BurnEngine();
        public readonly string Dir = Path.Combine(Root, "files");
        public readonly List<string> Shown = new List<string>();
        public AppsBootstrapperApplication App;
        public BootstrapperApplicationModel Model;
        public IUnityContainer Container;
        public Dispatcher Dispatcher;

        public Wizard()
        {
            foreach (RegistryHive hive in new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine, RegistryHive.Users })
                using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
                    foreach (string name in root.GetSubKeyNames()) root.DeleteSubKeyTree(name);
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Path.Combine(Dir, "logs"));
            foreach (string folder in new[] { "PROGRAMDATA", "LOCALAPPDATA", "ProgramW6432" })
                Environment.SetEnvironmentVariable(folder, Path.Combine(Dir, folder));
            Engine["APPNAME"] = AppName;
            Engine["RIBBONNAME"] = "Melvemex";
            Engine["VERSIONAPP"] = Engine["WixBundleVersion"] = "2.0.0.1";
            Engine["WixBundleProviderKey"] = NewBundle;
            Engine["UPGRADECODEMSI"] = MsiUpgradeCode;
            Engine["BUNDLEUPGRADECODE"] = BundleUpgradeCode;
            Engine["INCLUDEACAD"] = Engine["INCLUDEREVIT"] = "true";
            Engine["LogonUser"] = "tester";
            Engine["ProgramFiles64Folder"] = Path.Combine(Dir, "Program Files") + Path.DirectorySeparatorChar;
            Engine["INSTALLDIRAPP"] = @"[ProgramFiles64Folder]Melvemex\" + AppName;
            Engine["WixBundleLog"] = Path.Combine(Dir, "logs", "Melvemex_Tools.log");
            WriteBundleData(@"<WixPackageProperties Package=""NetFx48"" InstalledSize=""1"" /><WixPackageProperties Package=""APPMSI"" InstalledSize=""1572864"" />");
        }

        /// <summary>BootstrapperApplicationData.xml beside the wizard's assembly, written in UTF-16 as Burn does.</summary>
        public static readonly string DataFile = Path.Combine(Path.GetDirectoryName(typeof(BundleInfoLoader).Assembly.Location), "BootstrapperApplicationData.xml");

        public static void WriteBundleData(string packages)
        {
            File.WriteAllText(DataFile, @"<?xml version=""1.0"" encoding=""utf-16""?><BootstrapperApplicationData xmlns=""http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData"">"
                + @"<WixBundleProperties DisplayName=""" + AppName + @""" Id=""" + NewBundle + @""" PerMachine=""no"" />" + packages + "</BootstrapperApplicationData>", Encoding.Unicode);
        }

        /// <summary>Hands the engine to a new application as Burn does, then builds what AppsBootstrapperApplication.Run
        /// builds before the WPF shell: the dispatcher and the model, then Prism's container, locator and region.</summary>
        public BootstrapperApplicationModel Start(LaunchAction action = LaunchAction.Install, Display display = Display.Full, ResumeType resume = ResumeType.None)
        {
            App = BurnHost.Attach(new AppsBootstrapperApplication(), Engine, BurnHost.MakeCommand(action, display, resume));
            var thread = new Thread(() => Dispatcher = Dispatcher.CurrentDispatcher);
            thread.Start();
            thread.Join();
            AppsBootstrapperApplication.Dispatcher = Dispatcher;
            AppsBootstrapperApplication.BootstrapperApplicationModel = Model = new BootstrapperApplicationModel(App);
            Container = new UnityContainer();
            Container.RegisterSingleton<IEventAggregator, EventAggregator>();
            Container.RegisterSingleton<IRegionManager, RegionManager>();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(Container));
            foreach (string screen in Screens)
                Container.RegisterFactory<object>(screen, c =>
                {
                    Shown.Add(screen);
                    return new Screen(screen, screen == "CompletedView" ? null : c.Resolve(typeof(BootstrapperApplicationModel).Assembly.GetType("AppsCustomBA.ViewModels." + screen + "Model")));
                });
            ((RegionManager)Container.Resolve<IRegionManager>()).AddRegion(new Region("AppsRegions"));
            return Model;
        }

        public IBootstrapperApplication Burn { get { return App; } }

        /// <summary>Shows the screen through the region manager, as the wizard's navigation does, and returns its view model.</summary>
        public T Show<T>(string screen)
        {
            Container.Resolve<IRegionManager>().RequestNavigate("AppsRegions", screen);
            return (T)((Screen)((RegionManager)Container.Resolve<IRegionManager>()).Regions["AppsRegions"].ActiveView).DataContext;
        }

        /// <summary>Burn's report of an installed related bundle (no MSI query is reached while no record names its MSI).</summary>
        public void RelatedBundle(RelatedOperation operation, string version = "1.5.0.0", string bundleId = OldBundle)
        {
            Burn.OnDetectRelatedBundle(bundleId, RelationType.Upgrade, string.Empty, true, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.VersionToLong(new Version(version)), operation);
        }

        public bool Logged(string text) { return Engine.LogLines.Any(l => l.Contains(text)); }

        /// <summary>A Burn registration of the app in Add/Remove Programs, with extra name/value pairs.</summary>
        public static void Register(RegistryHive hive, string bundleId, string version, params object[] values)
        {
            Reg(hive, Uninstall + bundleId, new object[] { "BundleProviderKey", bundleId, "DisplayName", AppName, "BundleVersion", version }.Concat(values).ToArray());
        }

        public static void Reg(RegistryHive hive, string path, params object[] values)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            using (RegistryKey key = root.CreateSubKey(path))
                for (int i = 0; i < values.Length; i += 2) key.SetValue((string)values[i], values[i + 1]);
        }

        /// <summary>The value, "" for an existing key without it, or null when the key is missing.</summary>
        public static object Value(RegistryHive hive, string path, string name)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            using (RegistryKey key = root.OpenSubKey(path))
                return key == null ? null : key.GetValue(name, string.Empty);
        }

        /// <summary>A folder holding one file (an executable shell script when body is given).</summary>
        public string Folder(string path, string file = "setup.exe", string body = "")
        {
            string folder = Path.Combine(Dir, path);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), body == "" ? "x" : "#!/bin/sh\n" + body + "\n");
            if (body != "") System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, file) + "\"").WaitForExit();
            return Path.Combine(folder, file);
        }
    }
}
