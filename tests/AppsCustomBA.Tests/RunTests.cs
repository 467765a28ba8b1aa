// Jobs of the setup run itself: elevated relaunch, silent run, planning, certificate state, apply and its
// progress, registration clean-up and size correction, previous-version removal, per-machine normalisation.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using AppsCustomBA.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Xunit;

namespace AppsCustomBA.Tests
{
    public class RunTests
    {
        const int InstallFailure = unchecked((int)0x80070643);

        [Theory]
        [InlineData(LaunchAction.Repair, Display.Passive, "-repair -passive")]
        [InlineData(LaunchAction.Uninstall, Display.None, "-uninstall -silent")]
        [InlineData(LaunchAction.Modify, Display.Full, "-modify")]
        public void ElevatedCopyGetsTheActionAndDisplayBack(LaunchAction action, Display display, string switches)
        {
            var w = new Wizard();
            string source = Directory.CreateDirectory(Path.Combine(w.Dir, "source")).FullName;
            w.Engine["WixBundleOriginalSourceFolder"] = source;
            w.Start(action, display);
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", source); // nothing there to start
            try
            {
                typeof(AppsBootstrapperApplication).GetMethod("RunElevated", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { w.App.Engine, w.App.Command });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Contains(w.Engine.LogLines, l => l.StartsWith("Verbose: RunElevated: ") && l.EndsWith(" " + switches + " "));
        }

        [Theory]
        [InlineData(Display.None, 0, 0, InstallFailure, "Plan(Install),Apply", InstallFailure)] // the failure is the exit code
        [InlineData(Display.Passive, 0, 0, 0, "Plan(Install),Apply", 0)]
        [InlineData(Display.None, 0, InstallFailure, 0, "Plan(Install)", InstallFailure)] // a failed plan is not applied
        [InlineData(Display.None, InstallFailure, 0, 0, "", 1603)] // failed detection exits 1603 only
        [InlineData(Display.Full, 0, 0, 0, "", 0)] // the screens drive a full-UI run
        public void SilentRunGoesFromDetectToExitCode(Display display, int detectStatus, int planStatus, int applyStatus, string calls, int exitCode)
        {
            var w = new Wizard();
            var m = w.Start(LaunchAction.Install, display);
            w.Burn.OnDetectComplete(detectStatus);
            if (w.Engine.Calls.Count > 0)
            {
                w.Burn.OnPlanComplete(planStatus);
                if (planStatus == 0)
                {
                    w.Burn.OnApplyComplete(applyStatus, ApplyRestart.None);
                }
            }
            Assert.Equal(calls, string.Join(",", w.Engine.Calls));
            Assert.Equal(exitCode, m.FinalResult); // what Run passes to Engine.Quit once the dispatcher ends
            Assert.Equal(display != Display.Full, w.Dispatcher.HasShutdownStarted);
            Assert.Equal(display != Display.Full ? "INSTALL" : null, w.Engine["BUNDLEOPERATION"]);
        }

        [Theory]
        [InlineData(LaunchAction.Install, null, "Install")]
        [InlineData(LaunchAction.Install, RelatedOperation.MajorUpgrade, "Install")] // an update plans an install
        [InlineData(LaunchAction.Repair, null, "Repair")]
        [InlineData(LaunchAction.Uninstall, null, "Uninstall")]
        [InlineData(LaunchAction.Modify, null, "Unknown")]
        public void ProcessingScreenPlansTheOperation(LaunchAction action, RelatedOperation? related, string planned)
        {
            var w = new Wizard();
            w.Start(action);
            if (related.HasValue) w.RelatedBundle(related.Value);
            w.Show<ProcessingViewModel>("ProcessingView");
            Assert.Equal(new[] { "Plan(" + planned + ")" }, w.Engine.Calls);
        }

        [Theory]
        [InlineData("1", "APPMSI_PERUSER", "APPMSI")]
        [InlineData("0", "APPMSI", "APPMSI_PERUSER")]
        public void OnlyTheMsiOfTheChosenScopeIsPlanned(string perUser, string planned, string dropped)
        {
            var w = new Wizard();
            w.Engine["PERUSER"] = perUser;
            w.Start();
            w.Show<ProcessingViewModel>("ProcessingView");
            RequestState kept = RequestState.Present, none = RequestState.Present;
            w.Burn.OnPlanPackageBegin(planned, ref kept);
            w.Burn.OnPlanPackageBegin(dropped, ref none);
            Assert.Equal(RequestState.Present, kept);
            Assert.Equal(RequestState.None, none);
        }

        [Theory]
        [InlineData("0", FeatureState.Local)]
        [InlineData("2", FeatureState.Absent)]
        public void PerUserRepairAddsTheUserCertificateOnlyWithoutMachineCertificate(string machineCertificate, FeatureState state)
        {
            var w = new Wizard();
            w.Engine["CERTINSTALLEDATMACHINELEVEL"] = machineCertificate;
            w.Start(LaunchAction.Repair);
            var requested = FeatureState.Absent;
            w.Burn.OnPlanMsiFeature("APPMSI_PERUSER", "CertificatesCurrentUser", ref requested);
            Assert.Equal(state, requested);
        }

        [Theory]
        [InlineData("0", "1")] // per machine: not checked
        [InlineData("1", "0")] // per user, and no Melvemex certificate in the machine's TrustedPublisher store
        public void CertificateStateBeforePlanning(string perUser, string state)
        {
            var w = new Wizard();
            w.Engine["PERUSER"] = perUser;
            w.Start(LaunchAction.Install, Display.None);
            w.Burn.OnDetectComplete(0);
            Assert.Equal(state, w.Engine["CERTINSTALLEDATMACHINELEVEL"]);
        }

        [Fact]
        public void ProgressAndStatusDuringApply()
        {
            var w = new Wizard();
            var m = w.Start();
            w.RelatedBundle(RelatedOperation.MajorUpgrade);
            var vm = w.Show<ProcessingViewModel>("ProcessingView");
            Assert.NotEqual(Result.Cancel, w.Burn.OnApplyBegin());
            Assert.Equal(InstallState.Applying, m.State);
            Assert.Equal("Updating", vm.ProcessStatus);
            Assert.NotEqual(Result.Cancel, w.Burn.OnExecuteProgress("APPMSI", 80, 40));
            Assert.Equal(40, vm.ProgressValue);
        }

        [Fact]
        public void CancelBeforeApplyIsPassedToTheEngine()
        {
            var w = new Wizard();
            var m = w.Start();
            var vm = w.Show<ProcessingViewModel>("ProcessingView");
            vm.CancelProcessing.Execute("ProcessAbortedView");
            Assert.Equal(InstallState.Cancelled, m.State);
            Assert.False(vm.IsCancelEnabled || vm.CancelProcessing.CanExecute("ProcessAbortedView"));
            Assert.Equal("ProcessAbortedView", w.Shown.Last());
            Assert.Equal(Result.Cancel, w.Burn.OnApplyBegin());
            Assert.Equal(InstallState.Cancelled, m.State);
            Assert.Equal(Result.Cancel, w.Burn.OnExecuteProgress("APPMSI", 10, 5));
        }

        [Theory]
        [InlineData(LaunchAction.Install, RegistryHive.CurrentUser, 1536)]
        [InlineData(LaunchAction.Install, RegistryHive.LocalMachine, 1536)]
        [InlineData(LaunchAction.Uninstall, RegistryHive.CurrentUser, 1)] // not corrected on uninstall
        public void RegistrationSizeIsTheMsisInstalledSize(LaunchAction action, RegistryHive hive, int kilobytes)
        {
            var w = new Wizard();
            Wizard.Register(hive, Wizard.NewBundle, "2.0.0.1", "EstimatedSize", 1);
            w.Start(action);
            w.Burn.OnRegisterComplete(0);
            Assert.Equal(kilobytes, Wizard.Value(hive, Wizard.Uninstall + Wizard.NewBundle, "EstimatedSize"));
        }

        [Theory]
        [InlineData(LaunchAction.Install, true, 0, "LOCALAPPDATA", RegistryHive.CurrentUser)] // now per machine: per-user leftovers go
        [InlineData(LaunchAction.Uninstall, true, 0, "PROGRAMDATA", RegistryHive.LocalMachine)]
        [InlineData(LaunchAction.Uninstall, true, InstallFailure, null, null)] // a failed apply leaves them
        [InlineData(LaunchAction.Install, false, 0, null, null)]
        public void AfterApplyTheLeftoverCacheAndRegistrationAreRemoved(LaunchAction action, bool perMachine, int applyStatus, string removedCache, RegistryHive? removedRegistration)
        {
            var w = new Wizard();
            var hives = new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine };
            var caches = new[] { "LOCALAPPDATA", "PROGRAMDATA" };
            foreach (var hive in hives) Wizard.Register(hive, Wizard.NewBundle, "2.0.0.1");
            foreach (var cache in caches) w.Folder(Path.Combine(cache, "Package Cache", Wizard.NewBundle));
            var m = w.Start(action);
            m.IsInstallPerMachine = perMachine;
            w.Burn.OnApplyComplete(applyStatus, ApplyRestart.None);
            foreach (var cache in caches)
                Assert.Equal(cache != removedCache, Directory.Exists(Path.Combine(w.Dir, cache, "Package Cache", Wizard.NewBundle)));
            foreach (var hive in hives)
                Assert.Equal(hive != removedRegistration, Wizard.Value(hive, Wizard.Uninstall + Wizard.NewBundle, "DisplayName") != null);
        }

        [Theory]
        [InlineData(RegistryHive.LocalMachine)]
        [InlineData(RegistryHive.Users)] // registered by another user, who does not have the app himself
        public void UpdateUninstallsThePreviousPerMachineBundle(RegistryHive source)
        {
            var w = new Wizard();
            string args = Path.Combine(w.Dir, "args.txt");
            string uninstaller = w.Folder(Path.Combine("Old Cache", Wizard.OldBundle), "setup.sh", "echo \"$@\" > '" + args + "'");
            var quiet = new object[] { "QuietUninstallString", uninstaller + " /uninstall /quiet" };
            Wizard.Register(RegistryHive.LocalMachine, Wizard.OldBundle, "1.5.0.0", source == RegistryHive.LocalMachine ? quiet : new object[0]);
            Wizard.Reg(RegistryHive.Users, @"S-1-5-21-1001\SOFTWARE\Melvemex\" + Wizard.AppName);
            Wizard.Reg(RegistryHive.Users, @"S-1-5-21-1001\" + Wizard.Uninstall + Wizard.OldBundle, "QuietUninstallString", "/nowhere/setup /uninstall");
            if (source == RegistryHive.Users) Wizard.Reg(source, @"S-1-5-21-1000\" + Wizard.Uninstall + Wizard.OldBundle, quiet);
            var m = w.Start();
            w.RelatedBundle(RelatedOperation.MajorUpgrade);
            w.Show<ProcessingViewModel>("ProcessingView");
            w.Burn.OnExecutePackageComplete("APPMSI", 0, ApplyRestart.None, 0);
            Assert.Equal(0, m.iStatusPreviousUninstall);
            Assert.Equal("-uninstall -quiet -burn.related.upgrade", File.ReadAllText(args).Trim());
            Assert.Equal(source == RegistryHive.Users, !File.Exists(uninstaller)); // that user's copy goes with its registration
            Assert.Null(Wizard.Value(RegistryHive.Users, @"S-1-5-21-1000\" + Wizard.Uninstall + Wizard.OldBundle, "QuietUninstallString"));
            Assert.NotNull(Wizard.Value(RegistryHive.Users, @"S-1-5-21-1001\" + Wizard.Uninstall + Wizard.OldBundle, "QuietUninstallString")); // a user with the app keeps his
        }

        [Theory]
        [InlineData(RegistryHive.CurrentUser, "")]
        [InlineData(RegistryHive.Users, @"S-1-5-21-1000\")]
        public void PerMachineNormalisationCopiesRegistrationAndCacheToTheMachine(RegistryHive hive, string user)
        {
            var w = new Wizard();
            string exe = w.Folder(Path.Combine("LOCALAPPDATA", "Package Cache", Wizard.NewBundle));
            Wizard.Reg(hive, user + Wizard.Uninstall + Wizard.NewBundle, "BundleCachePath", exe, "DisplayIcon", exe + ",0",
                "QuietUninstallString", "\"" + exe + "\" /uninstall /quiet", "UninstallString", "\"" + exe + "\" /uninstall", "EstimatedSize", 1536);
            var log = InstallerNormalizationHelper.normalizePMBundleRegistration(Wizard.NewBundle);
            string moved = Path.Combine(w.Dir, "PROGRAMDATA", "Package Cache", Wizard.NewBundle, "setup.exe");
            Assert.True(File.Exists(moved), string.Join(Environment.NewLine, log));
            string key = Wizard.Uninstall + Wizard.NewBundle;
            Assert.Equal(moved, Wizard.Value(RegistryHive.LocalMachine, key, "BundleCachePath"));
            Assert.Equal(moved + ",0", Wizard.Value(RegistryHive.LocalMachine, key, "DisplayIcon"));
            Assert.Equal("\"" + moved + "\" /uninstall /quiet", Wizard.Value(RegistryHive.LocalMachine, key, "QuietUninstallString"));
            Assert.Equal("\"" + moved + "\" /uninstall", Wizard.Value(RegistryHive.LocalMachine, key, "UninstallString"));
            Assert.Equal(1536, Wizard.Value(RegistryHive.LocalMachine, key, "EstimatedSize"));
        }
    }
}
