// Jobs of the wizard's screens (their view models; the WPF views cannot run under Mono): install screen,
// more options, scope relay, close programs, completion, message and aborted texts.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using AppsCustomBA.Classes;
using AppsCustomBA.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Events;
using Unity;
using Xunit;

namespace AppsCustomBA.Tests
{
    public class ScreenTests
    {
        static string Folder(Wizard w, bool perMachine)
        {
            string root = perMachine ? Path.Combine(w.Dir, "ProgramW6432") : Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(root, @"Melvemex\" + Wizard.AppName);
        }

        [Theory]
        [InlineData(LaunchAction.Install, false, null, "Installation will install approx. 1,5 MB to:")] // folder from INSTALLDIRAPP
        [InlineData(LaunchAction.Install, true, true, "Installation will install approx. 1,5 MB to:")]  // installed: default folder of its scope
        [InlineData(LaunchAction.Uninstall, true, false, "Uninstallation will uninstall approx. 1,5 MB from:")]
        public void InstallScreenShowsSizeAndFolder(LaunchAction action, bool installed, bool? perMachine, string sizeText)
        {
            var w = new Wizard();
            var m = w.Start(action);
            if (installed && action == LaunchAction.Install) w.RelatedBundle(RelatedOperation.MajorUpgrade);
            m.IsInstallPerMachine = perMachine == true;
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var vm = w.Show<InstallViewModel>("InstallView");
                Assert.Equal(sizeText, vm.InstallSizeText);
                Assert.Equal(perMachine.HasValue ? Folder(w, perMachine.Value) : Path.Combine(w.Dir, "Program Files", @"Melvemex\" + Wizard.AppName), vm.InstallDir);
                Assert.Equal(!installed, vm.IsFreshInstall && vm.InstallDirTBEnabled && vm.BrowseFolder.CanExecute(null));
                Assert.Equal(m.Operation, vm.InstButtonText);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData(true, "0", "1", " ", "1")]
        [InlineData(false, "1", "2", "1", "0")]
        public void InstallButtonWritesTheChoicesAndStartsProcessing(bool perMachine, string perUser, string allUsers, string msiInstallPerUser, string machineCertificate)
        {
            var w = new Wizard();
            var m = w.Start();
            m.IsInstallPerMachine = perMachine;
            m.IsRevitSelected = false;
            var vm = w.Show<InstallViewModel>("InstallView");
            vm.InstallDir = Path.Combine(w.Dir, "Custom");
            vm.ProcessInstallation.Execute(null);
            Assert.Equal(vm.InstallDir, w.Engine["INSTALLDIRAPP"]);
            Assert.Equal("0", w.Engine["INSTALLADDINFORREVIT"]);
            Assert.Equal("1", w.Engine["INSTALLPLUGINFORACAD"]);
            Assert.Equal("INSTALL", w.Engine["BUNDLEOPERATION"]);
            Assert.Equal(new[] { perUser, allUsers, msiInstallPerUser, machineCertificate },
                new[] { "PERUSER", "ALLUSERS", "MSIINSTALLPERUSER", "CERTINSTALLEDATMACHINELEVEL" }.Select(v => w.Engine[v]));
            Assert.Equal("ProcessingView", w.Shown.Last());
            Assert.Equal(new[] { "Plan(Install)" }, w.Engine.Calls);
        }

        [Theory]
        [InlineData(LaunchAction.Install, "true", "true", true)]
        [InlineData(LaunchAction.Install, "true", "false", false)] // a one-platform bundle offers no platform choice
        [InlineData(LaunchAction.Uninstall, "true", "true", false)] // installed: nothing can be changed
        public void MoreOptionsOffersScopeAndPlatformsOnlyBeforeInstall(LaunchAction action, string acad, string revit, bool platformChoice)
        {
            var w = new Wizard();
            w.Engine["INCLUDEACAD"] = acad;
            w.Engine["INCLUDEREVIT"] = revit;
            var m = w.Start(action);
            var vm = w.Show<MoreOptionsViewModel>("MoreOptionsView");
            Assert.Equal(!m.IsAppAlreadyInstalled, vm.IsRBGEnabled && vm.ApplyOptionsCommand.CanExecute(vm));
            Assert.Equal(platformChoice, vm.IsPlatFrmSelEnabled);
            Assert.Equal(revit == "true", vm.RevitEnabled && vm.InstallforRevit);
            Assert.True(vm.AutocadEnabled && vm.InstallforAutocad);
            Assert.Equal(m.Operation + " for these users|" + m.Operation + " for these platforms", vm.InstallScopeLBHeader + "|" + vm.InstallPlatformsLBHeader);
            Assert.Equal("Just for me (TESTER)", vm.PerUserText);
        }

        [Fact]
        public void ScopeFromMoreOptionsResetsTheFolderOnlyWhenTheScopeChanges()
        {
            var w = new Wizard();
            var m = w.Start();
            var vm = w.Show<InstallViewModel>("InstallView");
            vm.InstallDir = Path.Combine(w.Dir, "Custom");
            var relay = w.Container.Resolve<IEventAggregator>().GetEvent<EventAggregatorInstallScopeRelay>();
            relay.Publish(false);
            Assert.Equal(Path.Combine(w.Dir, "Custom"), vm.InstallDir);
            relay.Publish(true);
            Assert.Equal(Folder(w, true), vm.InstallDir);
            Assert.True(m.IsInstallPerMachine && vm.bShieldVisibility);
            relay.Publish(false);
            Assert.Equal(Folder(w, false), vm.InstallDir);
            Assert.False(m.IsInstallPerMachine || vm.bShieldVisibility);
        }

        /// <summary>Runs a process named "revit" (a copy of sleep) for the test's duration.</summary>
        static Process StartRevit(Wizard w)
        {
            string revit = Path.Combine(w.Dir, "revit");
            File.Copy("/bin/sleep", revit);
            // under load the copy may still be busy for exec, or not yet be listed under its name: start again / wait
            for (int attempt = 0; ; attempt++)
            {
                var p = Process.Start(new ProcessStartInfo(revit, "60") { UseShellExecute = false });
                for (int i = 0; i < 100 && !p.HasExited && Process.GetProcessesByName("revit").Length == 0; i++)
                    System.Threading.Thread.Sleep(20);
                if (!p.HasExited || attempt == 10) return p;
                System.Threading.Thread.Sleep(50);
            }
        }

        [Theory]
        [InlineData(true, "yes", "CloseProgramsView")]
        [InlineData(false, "yes", "ProcessingView")] // a fresh install never waits
        [InlineData(true, "no", "ProcessingView")]  // this update does not need Revit closed
        public void RunningRevitHoldsBackOnlyAnUpdateThatNeedsItClosed(bool update, string restartRequired, string next)
        {
            var w = new Wizard();
            w.Engine["PLATFORMRESTARTREQD"] = restartRequired;
            w.Start();
            if (update) w.RelatedBundle(RelatedOperation.MajorUpgrade);
            using (var revit = StartRevit(w))
                try
                {
                    w.Show<InstallViewModel>("InstallView").ProcessInstallation.Execute(null);
                    Assert.Equal(next, w.Shown.Last());
                }
                finally
                {
                    revit.Kill();
                }
        }

        [Fact]
        public void ContinueAfterClosingRevitGoesOnAndPlansOnce()
        {
            var w = new Wizard();
            w.Engine["PLATFORMRESTARTREQD"] = "yes";
            w.Start();
            w.RelatedBundle(RelatedOperation.MajorUpgrade);
            var revit = StartRevit(w);
            CloseProgramsViewModel vm;
            try
            {
                w.Show<InstallViewModel>("InstallView").ProcessInstallation.Execute(null);
                vm = w.Show<CloseProgramsViewModel>("CloseProgramsView");
                Assert.Equal("Please close Revit to continue", vm.TextClosePrograms);
                vm.ContinueProcessing.Execute("ProcessingView");
                Assert.Equal("CloseProgramsView", w.Shown.Last());
                Assert.Empty(w.Engine.Calls);
            }
            finally
            {
                revit.Kill();
                revit.WaitForExit();
            }
            vm.ContinueProcessing.Execute("ProcessingView");
            Assert.Equal("ProcessingView", w.Shown.Last());
            Assert.Equal(new[] { "Plan(Install)" }, w.Engine.Calls);
        }

        [Theory]
        [InlineData(true, true, "Revit or Autocad")]
        [InlineData(false, true, "Autocad")]
        [InlineData(true, false, "Revit")]
        [InlineData(false, false, "")]
        public void CompletionSentenceNamesTheSelectedPlatforms(bool revit, bool acad, string platforms)
        {
            var m = new Wizard().Start();
            m.IsRevitSelected = revit;
            m.IsAutocadSelected = acad;
            Assert.Equal(platforms, new GenericViewModel(m).getPlatformsSelected()); // as CompletedViewModel builds it
        }

        [Theory]
        [InlineData(LaunchAction.Install, null, -1, "Installation failed", "The installation of Melvemex Tools has failed. Please contact the Melvemex support with the following log files: ", 2)]
        [InlineData(LaunchAction.Install, RelatedOperation.MajorUpgrade, -1, "Upgrade failed", "The upgrade of Melvemex Tools has failed. Please contact the Melvemex support with the following log files: ", 0)]
        [InlineData(LaunchAction.Uninstall, null, 0, "Uninstallation completed", "The application Melvemex Tools and all of its components have been removed from your computer.", 0)]
        [InlineData(LaunchAction.Repair, null, 0, "Repair completed", "The application Melvemex Tools has been successfully repaired. If there were any missing components these have been successfully restored.", 0)]
        [InlineData(LaunchAction.Install, RelatedOperation.Downgrade, 0, "Downgrade has been detected", "A newer version (  ) of the Melvemex Tools has already been installed. Version 2.0.0.1 cannot be installed over this version. ", 0)]
        public void MessageScreenTellsTheOutcome(LaunchAction action, RelatedOperation? related, int result, string header, string body, int logs)
        {
            var w = new Wizard();
            foreach (string log in new[] { "Melvemex_Tools.log", "Melvemex_Tools_000_APPMSI.log", "Other.log" })
                File.WriteAllText(Path.Combine(w.Dir, "logs", log), "");
            if (logs == 0) w.Engine["WixBundleLog"] = Path.Combine(w.Dir, "logs", "Elsewhere.log"); // the bundle log's base name matches none
            var m = w.Start(action);
            if (related.HasValue) w.RelatedBundle(related.Value);
            m.FinalResult = result;
            var vm = w.Show<GeneralMessageViewModel>("GeneralMessageView");
            Assert.Equal(header, vm.MessageHeader);
            Assert.Equal(body, vm.MessageBody);
            Assert.Equal(logs, vm.LogFiles.Count);
            Assert.Equal(logs > 0, vm.bShowLogsFiles);
        }

        [Theory]
        [InlineData(1223, "The Melvemex Tools setup was interrupted. Your system has been modified. However, the previous version() is not uninstalled. Please remove it manually from the Control Panel.")]
        [InlineData(0, "The Melvemex Tools setup was interrupted. Your system has not been modified. To install this app again at a later time, please run the setup again.")]
        public void AbortedScreenTellsWhetherThePreviousVersionStayed(int previousUninstall, string text)
        {
            var w = new Wizard();
            w.Start().iStatusPreviousUninstall = previousUninstall;
            var vm = w.Show<ProcessAbortedViewModel>("ProcessAbortedView");
            Assert.Equal("Setup was interrupted", vm.ProcessAbortedLB);
            Assert.Equal(text, vm.ProcessAbortedTBL);
        }
    }
}
