// Jobs of the setup wizard's start and detection: model start-up, elevation decision, installed bundle
// and MSI discovery, related bundle and MSI reports, minimum-version tables, bundle data.
using System;
using System.IO;
using System.Reflection;
using AppsCustomBA.Classes;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Xunit;

namespace AppsCustomBA.Tests
{
    public class DetectionTests
    {
        static long V(string version) { return Engine.VersionToLong(new Version(version)); }

        [Theory]
        [InlineData(LaunchAction.Install, Display.Passive, ResumeType.None, "Install", false)]
        [InlineData(LaunchAction.Install, Display.Full, ResumeType.Arp, "Repair", true)] // started from Add/Remove Programs
        [InlineData(LaunchAction.Uninstall, Display.None, ResumeType.None, "Uninstall", true)]
        public void ModelStartsFromCommandAndVariables(LaunchAction action, Display display, ResumeType resume, string operation, bool installed)
        {
            var w = new Wizard();
            w.Engine["INCLUDEACAD"] = "TRUE";
            w.Engine["INCLUDEREVIT"] = "no";
            w.Engine["PLATFORMRESTARTREQD"] = "Yes";
            var m = w.Start(action, display, resume);
            Assert.Equal(operation, m.Operation);
            Assert.Equal(installed, m.IsAppAlreadyInstalled);
            Assert.Equal(display != Display.Full, m.IsSilentInstallation);
            Assert.True(m.IncludeAutocad && m.IsAutocadSelected && m.IsCloseApplicationsRequired);
            Assert.False(m.IncludeRevit || m.IsRevitSelected);
        }

        [Fact]
        public void AnElevatedProcessAsksForNoElevation_EvenWithOnlyAPerMachineBundleInstalled()
        {
            // Mono counts root as elevated and the tests run as root, so only this branch is reached here; the
            // per-user/per-machine rule behind it runs only in a process that isn't elevated.
            Assert.True(UacHelper.IsProcessElevated, "the tests run elevated (as root)");
            var w = new Wizard();
            Wizard.Register(RegistryHive.LocalMachine, Wizard.OldBundle, "1.5.0.0");
            var m = w.Start();
            Assert.Equal("0", Assert.Single(m.DetectedPackages).isperuser); // a non-elevated process would ask for elevation
            var required = typeof(AppsBootstrapperApplication).GetMethod("CheckElevationRequired", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.App, null);
            Assert.Equal(false, required);
        }

        [Fact]
        public void MsiOfARegisteredBundleIsNotAnMsiOnlyInstall()
        {
            var w = new Wizard();
            const string product = "{6B2D0A55-3C1E-4F7A-9D84-1E5C7B9A2F30}";
            Wizard.Register(RegistryHive.LocalMachine, Wizard.OldBundle, "1.5.0.0");
            Wizard.Reg(RegistryHive.LocalMachine, @"SOFTWARE\Classes\Installer\Dependencies\" + product + @"\Dependents\" + Wizard.OldBundle);
            // Windows Installer's packed GUIDs of the upgrade code and the product code
            Wizard.Reg(RegistryHive.LocalMachine, @"SOFTWARE\Classes\Installer\UpgradeCodes\05743A62E669C4B4B8E9C2D23A49D9D6", "55A0D2B6E1C3A7F4D948E1C5B7A9F203", "");
            var m = w.Start();
            Assert.Equal(product, m.DetectedPackages[0].productcode, ignoreCase: true);
            Assert.True(w.Logged("Normalizing Product Code: " + product.Trim('{', '}').ToLowerInvariant()));
            Assert.True(w.Logged("No Msi only packages found")); // skipped before any Windows Installer query
            Assert.Empty(m.DetectedMsiOnlyPackages);
        }

        [Theory]
        [InlineData(LaunchAction.Install, RelatedOperation.MajorUpgrade, "1.3.0.3", "Update", true, null)] // at the minimum version: close Revit/Autocad
        [InlineData(LaunchAction.Install, RelatedOperation.MinorUpdate, "1.3.0.4", "Update", false, null)]
        [InlineData(LaunchAction.Install, RelatedOperation.Repair, "2.0.0.1", "Repair", false, null)]
        [InlineData(LaunchAction.Uninstall, RelatedOperation.Downgrade, "3.0.0.0", "Uninstall", false, "1")] // superseded bundle removed
        public void RelatedBundleSetsOperationAndCloseApps(LaunchAction action, RelatedOperation related, string version, string operation, bool closeApps, string burnRelatedUpgrade)
        {
            var w = new Wizard();
            var m = w.Start(action);
            w.RelatedBundle(related, version);
            Assert.True(m.IsAppAlreadyInstalled);
            Assert.Equal(operation, m.Operation);
            Assert.Equal(closeApps, m.IsCloseApplicationsRequired);
            Assert.Equal(related == RelatedOperation.Downgrade, m.IsDowngradeScenario);
            Assert.Equal(related == RelatedOperation.MajorUpgrade || related == RelatedOperation.MinorUpdate, m.IsUpgradeScenario);
            Assert.Equal(burnRelatedUpgrade, w.Engine["BURNRELATEDUPGRADE"]);
        }

        [Fact]
        public void RelatedMsiSetsScopeAndCloseAppsAndPerUserEndsMsiDetection()
        {
            var w = new Wizard();
            var m = w.Start();
            w.Burn.OnDetectRelatedMsiPackage("NetFx48", "{0B4B6F3C-1111-4C4C-8E8E-000000000001}", true, V("4.8.0.0"), RelatedOperation.MajorUpgrade);
            Assert.False(m.IsAppAlreadyInstalled);
            // The product query that follows needs msi.dll, which Mono lacks; what is set before it is checked.
            Record.Exception(() => w.Burn.OnDetectRelatedMsiPackage("APPMSI", "6B2D0A55-3C1E-4F7A-9D84-1E5C7B9A2F30", false, V("1.3.0.3"), RelatedOperation.MajorUpgrade));
            Assert.True(m.IsAppAlreadyInstalled);
            Assert.False(m.IsInstallPerMachine);
            Assert.True(m.IsCloseApplicationsRequired);
            Assert.True(w.Logged("Normalized Product Code: {6B2D0A55-3C1E-4F7A-9D84-1E5C7B9A2F30}"));
            Record.Exception(() => w.Burn.OnDetectRelatedMsiPackage("APPMSI", "{A1C4E6F8-0B2D-4E6F-8A1C-3E5A7C9E1B2D}", true, V("1.9.0.0"), RelatedOperation.MajorUpgrade));
            Assert.False(m.IsInstallPerMachine);
        }

        [Fact]
        public void MinimumVersionTables()
        {
            var table = new AppsBaseVersions();
            Assert.Equal(new Version("11.15.0.1237"), table.FindVersionByBundleUpgCode("4a007289-3fce-45e4-8706-f8587e6479e9"));
            Assert.Equal(new Version("11.15.0.1237"), table.FindByMsiUpgradeCode("{7143870E-C56E-433E-87CD-15F6BACFEA22}"));
            Assert.Null(table.FindVersionByBundleUpgCode(Guid.NewGuid().ToString()));
            Assert.Null(table.FindByMsiUpgradeCode(Guid.NewGuid().ToString()));
            Assert.Throws<FormatException>(() => table.FindVersionByBundleUpgCode("APP-1"));
            Assert.Null(table.FindByMsiUpgradeCode("APP-1"));
        }

        [Theory]
        [InlineData(@"<WixPackageProperties Package=""NetFx48"" InstalledSize=""7"" /><WixPackageProperties Package=""APPMSI"" InstalledSize=""5242880"" />", 5242880)]
        [InlineData(@"<WixPackageProperties Package=""APPMSI_PERUSER"" InstalledSize=""5242880"" />", 0)]
        [InlineData(null, 0)] // no BootstrapperApplicationData.xml
        public void InstallSizeIsTheMainMsisFromBundleData(string packages, long size)
        {
            var w = new Wizard();
            if (packages == null) File.Delete(Wizard.DataFile);
            else Wizard.WriteBundleData(packages);
            Assert.Equal(size, w.Start().MsiInstallSize);
        }
    }
}
