/*
 * Runs a WiX Burn bootstrapper session. The constructor turns command-line arguments into engine
 * variables, reads installed bundle and MSI records from the registry and Windows Installer, and
 * sets the operation, install scope, selected platforms and whether applications must be closed.
 * Engine events then refine that state in Burn's order: related-bundle and related-MSI detection
 * update the scenario flags, DetectComplete starts planning by itself in silent runs,
 * PlanPackageBegin and PlanMsiFeature narrow the plan to one MSI package, PlanComplete starts
 * Apply, and RegisterComplete and ApplyComplete adjust registry and cache entries. Earlier
 * handlers set isMsiDetectionRequired and pckToBePlanned so that later handlers skip work or plan
 * the right package, and FinalResult holds the status of the last phase.
 */
using AppsCustomBA.Classes;
using Microsoft.Deployment.WindowsInstaller;
using Unity;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace AppsCustomBA.Models
{
    public class BootstrapperApplicationModel : BindableBase
    {

        #region Fields

        /// <summary>
        /// Passed to Engine.Apply as the parent window handle; nothing here changes it from
        /// IntPtr.Zero, so Apply runs without an owner window.
        /// </summary>
        private IntPtr hwnd;
        InstallState _state;
        private readonly AppsBaseVersions _appsBaseVersions;
        private readonly InstallerNormalizationHelper _instNorm;

        #endregion

        # region Properties

        public AppsBootstrapperApplication AppsBootstrapperApplication { get; private set; }

        /// <summary>
        /// Bundle records read from the registry for the APPNAME value; each pairs a bundle id with
        /// an MSI product code, a version and an isperuser string, where "0" marks a per-machine
        /// install and "1" a per-user one.
        /// </summary>
        public List<BundlePackages> DetectedPackages { get; private set; }

        /// <summary>
        /// Installed products under the UPGRADECODEMSI upgrade code whose product code has no entry
        /// in DetectedPackages.
        /// </summary>
        public List<MsiOnlyPackages> DetectedMsiOnlyPackages { get; private set; }

        public string InstalledVersion { get; private set; }

        public bool IsAppAlreadyInstalled { get; private set; }

        public bool IsInstallPerMachine { get; set; }

        public bool IsUpgradeScenario { get; private set; }

        public bool IsDowngradeScenario { get; private set; }

        public bool IsRepairScenario { get; private set; }

        /// <summary>
        /// Starts as the launch action's name, such as "Install" or "Uninstall", and detection may
        /// replace it with "Repair" or "Update"; every comparison against it ignores case.
        /// </summary>
        public String Operation { get; private set; }

        public bool IncludeAutocad { get; private set; }

        public bool IncludeRevit { get; private set; }

        public string InstalledLocation { get; private set; }

        public bool IsRevitSelected { get; set; }

        public bool IsAutocadSelected { get; set; }

        /// <summary>
        /// Set from PLATFORMRESTARTREQD in the constructor and forced to true by either detection
        /// handler when an installed version is at or below the minimum released version.
        /// </summary>
        public bool IsCloseApplicationsRequired { get; private set; }

        public bool IsRelatedBundleFound { get; private set; }

        /// <summary>
        /// Holds the product code of a related bundle, but only when that bundle resolved to a
        /// per-machine MSI.
        /// </summary>
        public string DetectedPMBundleToBeProcessed { get; private set; }

        public int iStatusPreviousUninstall { get; set; }
        /// <summary>
        /// SetProperty from BindableBase raises PropertyChanged only when the new value differs
        /// from the current one.
        /// </summary>
        public InstallState State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        /// <summary>
        /// Holds the status of whichever of detect, plan or apply ended the run, so a failure stays
        /// visible after a silent shutdown.
        /// </summary>
        public int FinalResult { get; set; }

        public bool IsSilentInstallation { get; private set; }
        public long MsiInstallSize { get; private set; }
        #endregion
        /// <summary>
        /// Cleared once the MSI has been resolved from a bundle record or found per-user;
        /// DetectRelatedMsi does nothing while it is false.
        /// </summary>
        bool isMsiDetectionRequired = true;

        /// <summary>
        /// Name of the one package PlanPackageBegin leaves in the plan; PlanAction switches it to
        /// "APPMSI_PERUSER" when PERUSER is "1".
        /// </summary>
        string pckToBePlanned = "APPMSI";
        #region Constructor
        string originalBundleCachePath = string.Empty;
        /// <summary>
        /// Handlers are attached before any detection so no engine event is missed, and the
        /// registry bundle list is loaded before the MSI-only scan because that scan filters out
        /// product codes already in the bundle list.
        /// </summary>
        public BootstrapperApplicationModel(AppsBootstrapperApplication appsBA)
        {
            State = InstallState.Initializing;
            IsRelatedBundleFound = false;
            AppsBootstrapperApplication = appsBA;
            InitializeEvents();
            // The helper receives this model, so it must be created after
            // AppsBootstrapperApplication is assigned.
            _instNorm = new InstallerNormalizationHelper(this);
            _appsBaseVersions = new AppsBaseVersions();
            getInstalledPackages();
            getMsiOnlyPackages();



            // Runs before the INCLUDEACAD, INCLUDEREVIT and PLATFORMRESTARTREQD reads below, so
            // NAME=value arguments on the command line override those engine variables.
            ParseCommandLineVariables();

            Operation = appsBA.Command.Action.ToString();

            hwnd = IntPtr.Zero;
            InstalledLocation = string.Empty;
            InstalledVersion = string.Empty;
            // Any display mode other than Full, such as None or Passive, counts as silent;
            // DetectComplete and PlanComplete only drive the run themselves in that case.
            IsSilentInstallation = appsBA.Command.Display != Display.Full;

            // Clears the scenario flags after parsing; the detection handlers and the calls below
            // set them again.
            IsAppAlreadyInstalled = IsInstallPerMachine = IsUpgradeScenario = IsDowngradeScenario = IsRepairScenario = false;

            // A missing variable comes back as an empty string and reads as false; "TRUE" in any
            // case reads as true. The Is...Selected flag can later be overwritten from installed
            // feature states, while Include... keeps the variable's value.
            IsAutocadSelected = GetBurnVariable("INCLUDEACAD").Equals("true", StringComparison.OrdinalIgnoreCase);
            IncludeAutocad = GetBurnVariable("INCLUDEACAD").Equals("true", StringComparison.OrdinalIgnoreCase);

            IsRevitSelected = GetBurnVariable("INCLUDEREVIT").Equals("true", StringComparison.OrdinalIgnoreCase);
            IncludeRevit = GetBurnVariable("INCLUDEREVIT").Equals("true", StringComparison.OrdinalIgnoreCase);

            //This might throw an exception in case the action is modify
            try
            {
                IsCloseApplicationsRequired = GetBurnVariable("PLATFORMRESTARTREQD").Equals("yes", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                IsCloseApplicationsRequired = false;
            }

            MsiInstallSize = _instNorm.getInstallsizeLong();
            // Uninstall and a resume from Add/Remove Programs take their data from this bundle's
            // own provider key and skip the per-machine repair check below.
            if (Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase) || appsBA.Command.Resume == ResumeType.Arp)
            {
                reCalcVariables();
                return;
            }


            // Runs again from DetectRelatedBundle once the downgrade flag is known; here
            // IsDowngradeScenario is still false.
            checkPerMachineRepair();
        }

        #endregion

        #region Events

        /// <summary>
        /// The handlers only change state and forward engine calls; detection, planning and apply
        /// themselves are run by the engine.
        /// </summary>
        private void InitializeEvents()
        {
            AppsBootstrapperApplication.DetectRelatedMsiPackage += DetectRelatedMsi;
            AppsBootstrapperApplication.DetectRelatedBundle += DetectRelatedBundle;
            AppsBootstrapperApplication.DetectComplete += DetectComplete;
            AppsBootstrapperApplication.PlanMsiFeature += PlanMsiFeature;
            AppsBootstrapperApplication.PlanPackageBegin += PlanPackageBegin;
            AppsBootstrapperApplication.PlanComplete += PlanComplete;
            AppsBootstrapperApplication.ApplyComplete += ApplyComplete;
            AppsBootstrapperApplication.RegisterComplete += RegisterComplete;
        }
        /// <summary>
        /// Collects products installed under the MSI upgrade code that are not tied to a registry
        /// bundle record, recording for each its per-user flag and version.
        /// </summary>
        private void getMsiOnlyPackages()
        {
            string UpgradeCode = GetBurnVariable("UPGRADECODEMSI");
            DetectedMsiOnlyPackages = new List<MsiOnlyPackages>();
            try
            {
                // An empty or malformed UPGRADECODEMSI makes Guid.Parse throw; the catch below
                // logs it and DetectedMsiOnlyPackages stays an empty list.
                List<Guid> productCodes = getProductCodesFromUpgradeCode(UpgradeCode);
                foreach (Guid productCode in productCodes)
                {
                    // Guid.ToString() uses the "D" format without braces, so a code such as
                    // 12345678-...-abcdef becomes {12345678-...-abcdef} before it is compared and
                    // queried.
                    var normalizedPrdCode = productCode.ToString();
                    if (!normalizedPrdCode.StartsWith("{") && !normalizedPrdCode.EndsWith("}"))
                    {
                        LogMessage($"Normalizing Product Code: {normalizedPrdCode}");
                        normalizedPrdCode = "{" + normalizedPrdCode + "}";
                    }
                    // Ignores case so that a registry product code stored in upper case still
                    // matches the lower-case text from Guid.ToString().
                    if (!DetectedPackages.Any(x => x.productcode.Equals(normalizedPrdCode, StringComparison.OrdinalIgnoreCase)))
                    {
                        ProductInstallation queriedProduct = new ProductInstallation(normalizedPrdCode);
                        if (queriedProduct.IsInstalled)
                        {
                            // AdvertisedPerMachine maps to "0" and per-user to "1", matching the
                            // isperuser convention of DetectedPackages.
                            DetectedMsiOnlyPackages.Add(new MsiOnlyPackages(UpgradeCode, normalizedPrdCode, queriedProduct.AdvertisedPerMachine ? "0" : "1", queriedProduct.ProductVersion.ToString()));
                        }

                    }
                }
                if (DetectedMsiOnlyPackages.Count > 0)
                {
                    LogMessage($"Following Msi only packages found for UpgradeCode {UpgradeCode}");
                    foreach (var msi in DetectedMsiOnlyPackages)
                    {
                        LogMessage($"{msi.msiproductcode}, PerUser {msi.isperuser}, Version {msi.version}.");
                    }
                }
                else
                {
                    LogMessage($"No Msi only packages found");
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Exception occured while determining the Msi only packages: {ex.Message}");
                if (ex.InnerException != null)
                {
                    LogMessage($"Inner Exception: {ex.InnerException.Message}");
                }
            }
        }

        /// <summary>
        /// Lists bundle records under the APPNAME engine variable and logs each of them; the result
        /// may be empty but later code calls Count and Find on it directly.
        /// </summary>
        private void getInstalledPackages()
        {
            DetectedPackages = RegistryHelper.getBundlePackages(GetBurnVariable("APPNAME"));
            if (DetectedPackages.Count > 0)
            {
                LogMessage("Following Packages were detected");
                foreach (var pkg in DetectedPackages)
                {
                    LogMessage($"BundleID: {pkg.bundleId} , ProductCode: {pkg.productcode}, Version: {pkg.version}, PerUser: {pkg.isperuser}.");
                }
            }
            else
            {
                LogMessage("No packages were detected from the registries");
            }
        }

        /// <summary>
        /// Used for uninstall and ARP resume: marks the app as installed and reads version,
        /// location, platforms and scope through this bundle's own provider key.
        /// </summary>
        private void reCalcVariables()
        {
            LogMessage("Recalculating variables...");
            IsAppAlreadyInstalled = true;
            var bundleId = GetBurnVariable("WixBundleProviderKey");
            LogMessage($"WixBundleProviderKey is {bundleId}");
            // Passing false also turns MSI detection off when a product code is found, so
            // DetectRelatedMsi will not overwrite these values.
            calcVariablesFromBundleID(bundleId, false);
            // For example, an ARP resume with action Install becomes "Repair", while "Uninstall"
            // stays as it is.
            Operation = Operation.Equals("install", StringComparison.OrdinalIgnoreCase) ? "Repair" : Operation;

            LogMessage("Recalculation of variables completed.");
        }

        /// <summary>
        /// Re-derives the platform selection from the installed product's feature states, so a
        /// repair or update keeps the features that are installed.
        /// </summary>
        private void reCalcSelectedPlatforms(ProductInstallation installedProduct)
        {
            if (installedProduct.Features.Count() > 0)
            {
                LogMessage($"Found {installedProduct.Features.Count().ToString()} installed features ");
                // SingleOrDefault gives one state per feature name; a feature name that appears
                // more than once would make it throw.
                Microsoft.Deployment.WindowsInstaller.InstallState? revitFeature = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureRevit")).Select(x => x.State).SingleOrDefault();
                LogMessage($"FeatureRevit state {(revitFeature.HasValue ? revitFeature.ToString() : "Null")} ");
                Microsoft.Deployment.WindowsInstaller.InstallState? acadFeatureR20R22 = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureR20R22")).Select(x => x.State).SingleOrDefault();
                LogMessage($"FeatureR20R22 state {(acadFeatureR20R22.HasValue ? acadFeatureR20R22.ToString() : "Null")} ");
                Microsoft.Deployment.WindowsInstaller.InstallState? acadFeatureR20R23 = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureR20R23")).Select(x => x.State).SingleOrDefault();
                LogMessage($"FeatureR20R23 state {(acadFeatureR20R23.HasValue ? acadFeatureR20R23.ToString() : "Null")} ");
                // A feature counts as selected only when its state is Local; any other state, such
                // as Absent or Advertised, leaves it unselected.
                IsRevitSelected = revitFeature.HasValue && revitFeature.Value == Microsoft.Deployment.WindowsInstaller.InstallState.Local;
                // Either of the two feature names being Local is enough to set IsAutocadSelected.
                IsAutocadSelected = (acadFeatureR20R22.HasValue && acadFeatureR20R22.Value == Microsoft.Deployment.WindowsInstaller.InstallState.Local || acadFeatureR20R23.HasValue && acadFeatureR20R23.Value == Microsoft.Deployment.WindowsInstaller.InstallState.Local);
            }
        }

        /// <summary>
        /// Handles running the installer of an already installed per-machine bundle: when the
        /// registry holds this bundle id at this exact version with isperuser "0", the run becomes
        /// a repair.
        /// </summary>
        private void checkPerMachineRepair()
        {
            LogMessage("Checking if Per-Machine repair scenario detection required.");
            if (AppsBootstrapperApplication.Command.Action == LaunchAction.Install && DetectedPackages.Count > 0 && !IsDowngradeScenario)
            {
                // Requires the provider key, the VERSIONAPP version and the per-machine flag to
                // match all together; a per-user record or another version gives null.
                var burnPMBundle = DetectedPackages.Find(x => x.bundleId.Equals(GetBurnVariable("WixBundleProviderKey"), StringComparison.OrdinalIgnoreCase) && x.version.Equals(GetBurnVariable("VERSIONAPP"), StringComparison.OrdinalIgnoreCase) && x.isperuser.Equals("0"));
                LogMessage("Per-machine package detected..Checking if the installer of the installed bundle is being executed ");
                if (burnPMBundle != null)
                {
                    LogMessage("PerMachine repair scenario detected when running installer by another user..Determining parameters from the Msi..");
                    if (!string.IsNullOrWhiteSpace(burnPMBundle.productcode))
                    {
                        LogMessage($"MSI package with product code {burnPMBundle.productcode} installed as a part of bundle with product code {burnPMBundle.bundleId}");
                        LogMessage("App is already installed.");
                        IsAppAlreadyInstalled = true;
                        // Sets the installed version, location, platforms and IsInstallPerMachine
                        // from the MSI before the operation is changed.
                        detParamsFromMsiProdCode(burnPMBundle.productcode);
                        Operation = AppsBootstrapperApplication.Command.Action == LaunchAction.Install ? "Repair" : Operation;
                        LogMessage($"Operation new value is {Operation}");
                        LogMessage("No further Msi detection is required..");
                        // Detection is turned off because the MSI values have already been taken
                        // from the bundle record.
                        isMsiDetectionRequired = false;
                        return;
                    }
                }
            }
            else
            {
                LogMessage("No Per-Machine repair scenario detection required.");
            }
        }

        /// <summary>
        /// Guid.Parse throws on a string that is not a GUID; both callers run inside try blocks.
        /// </summary>
        private List<Guid> getProductCodesFromUpgradeCode(string strUpgradeCode)
        {
            LogMessage($"Getting product codes for Upgrade code {strUpgradeCode}.");
            var codes = RegistryHelper.GetProductCodes(Guid.Parse(strUpgradeCode));
            LogMessage($"Following product codes found for Upgrade code {strUpgradeCode}.");
            foreach (var code in codes)
            {
                LogMessage(code.ToString());
            }
            return codes;
        }

        /// <summary>
        /// Copies each NAME=value command-line argument into an engine string variable of that
        /// name; arguments starting with "-" are skipped as engine switches.
        /// </summary>
        private void ParseCommandLineVariables()
        {

            LogMessage("Parsing Command line started");
            try
            {
                if (AppsBootstrapperApplication != null)
                {
                    // ToList takes the filtered arguments before any variable is set, so the loop
                    // runs over a fixed list.
                    foreach (string arg in AppsBootstrapperApplication.Command.GetCommandLineArgs().Where(x => !x.StartsWith("-")).ToList())
                    {
                        // An argument without "=" is logged and skipped, so the remaining
                        // arguments are still processed.
                        string[] argument = arg.Split('=');
                        if (argument.Length < 2)
                        {
                            LogMessage($"Skipping command line argument without '=': {arg}");
                            continue;
                        }
                        // Only the first two parts are used: "A=b=c" sets A to "b" and drops "=c".
                        SetBurnVariable(argument[0], argument[1]);
                    }

                }
            }
            catch
            {

            }


            LogMessage("Parsing Command line completed");
        }

        /// <summary>
        /// Resolves a bundle id to its MSI product code and loads the installed details;
        /// msiDetectionReq decides whether later related-MSI events may still overwrite them.
        /// </summary>
        private void calcVariablesFromBundleID(string bundleId, bool msiDetectionReq)
        {
            string prodCode = string.Empty;
            // The per-user record is tried first and the per-machine one only when none exists, so
            // a bundle present in both scopes resolves to its per-user MSI.
            var bundle = DetectedPackages.Find(x => x.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase) && x.isperuser.Equals("1"));
            if (bundle != null)
            {
                prodCode = bundle.productcode;
            }
            else
            {
                var bundlePK = DetectedPackages.Find(x => x.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase) && x.isperuser.Equals("0"));
                if (bundlePK != null)
                {
                    prodCode = bundlePK.productcode;
                }
            }
            if (!string.IsNullOrWhiteSpace(prodCode))
            {
                LogMessage($"MSI package with product code {prodCode} installed as a part of bundle with product code {bundleId}");
                detParamsFromMsiProdCode(prodCode);
                // Only changed when a product code was found; otherwise the flag keeps its value
                // and MSI detection can still run.
                isMsiDetectionRequired = msiDetectionReq;
            }
            else
            {
                LogMessage($"MSI package could not be determined for bundle with product code {bundleId}");
            }
        }

        /// <summary>
        /// Loads version, location, feature-based platform selection and install scope from Windows
        /// Installer for the given product code.
        /// </summary>
        private void detParamsFromMsiProdCode(string msiprodcode)
        {
            //Normalize MSI Product Code
            if (!msiprodcode.StartsWith("{") && !msiprodcode.EndsWith("}"))
            {
                LogMessage($"Normalizing Product Code: {msiprodcode}");
                msiprodcode = "{" + msiprodcode + "}";
            }
            // The code is upper-cased before the query, so a code read from the registry in lower
            // case is looked up the same way.
            var installedProduct = new ProductInstallation(msiprodcode.ToUpper());

            InstalledVersion = installedProduct.ProductVersion.ToString();
            LogMessage($"App is installed in directory : {installedProduct.InstallLocation}");
            InstalledLocation = installedProduct.InstallLocation;
            LogMessage($"Getting the selected Platforms");
            reCalcSelectedPlatforms(installedProduct);
            // Set last; DetectRelatedBundle reads it straight after this runs to decide whether to
            // record DetectedPMBundleToBeProcessed.
            IsInstallPerMachine = installedProduct.AdvertisedPerMachine;
            LogMessage($"App installed per machine :{IsInstallPerMachine.ToString()}");


        }
        #endregion

        /// <summary>
        /// Raised during Apply after the bundle is registered, so the registry entries it adjusts
        /// exist by then.
        /// </summary>
        private void RegisterComplete(object sender, RegisterCompleteEventArgs e)
        {
            originalBundleCachePath = RegistryHelper.readCUBundleCachePath(GetBurnVariable("WixBundleProviderKey"));
            if (!Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
            {
                // Registry size correction runs only when the bundle stays installed; on uninstall
                // it is skipped.
                _instNorm.correctSizeInRegistry();
            }
            else
            {
                LogMessage($"Operation is uninstall...no correction in registry size required");
            }

        }

        /// <summary>
        /// In a repair of the per-user package, forces the CertificatesCurrentUser feature to Local
        /// when CERTINSTALLEDATMACHINELEVEL is "0", which CheckIfCertificateIsInstalledPerMachine
        /// sets when no matching machine-level certificate exists.
        /// </summary>
        private void PlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {
            if (e.PackageId.Equals("APPMSI_PERUSER", StringComparison.OrdinalIgnoreCase) && Operation.Equals("repair", StringComparison.OrdinalIgnoreCase) && e.FeatureId.Equals("CertificatesCurrentUser", StringComparison.OrdinalIgnoreCase) && GetBurnVariable("CERTINSTALLEDATMACHINELEVEL") == "0")
            {
                LogMessage("Setting state of Feature CertificatesCurrentUser in the APPMSI_PERUSER package to Local.");
                e.State = FeatureState.Local;
            }
        }

        /// <summary>
        /// Stores the apply status in FinalResult before anything else, so it is set whether the
        /// cleanup below runs or not.
        /// </summary>
        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            LogMessage("Apply completed.");
            FinalResult = e.Status;

            //Shutdown Dispatcher for silent installation
            if (IsSilentInstallation)
            {
                LogMessage("Silent installation detected...Shutting down the Dispatcher.");
                AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
            }
            // Any nonzero status, such as 1603, returns here and leaves registrations and cache
            // untouched.
            if (e.Status != 0)
            {
                LogMessage($"Apply failed with status {e.Status}...No registration or cache cleanup performed.");
                return;
            }
            if (!Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
            {
                // After a successful install, update or repair, the bundle registration that is no
                // longer current is deleted.
                _instNorm.deleteOldBundleRegistration();


            }
            else
            {
                // After a successful uninstall, the package cache is removed and any leftover
                // machine-level registration for this provider key is cleared, with each returned
                // message logged.
                _instNorm.removeBundlePackageCache();
                //Sanitary Check
                LogMessage($"Sanitary Check... Check if there is a registry entry");
                LogMessages(InstallerUnregistrationHelper.removeLMBundleReg(GetBurnVariable("WixBundleProviderKey").ToUpper()));
            }

        }

        

        /// <summary>
        /// Acts only in silent runs; with a UI nothing is planned here.
        /// </summary>
        private void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            if (IsSilentInstallation)
            {
                LogMessage("Silent installation detected ");
                LogMessage($"Setting BundleOperation to {Operation}");
                // The operation is upper-cased, so "Repair" is stored as "REPAIR".
                SetBurnVariable("BUNDLEOPERATION", Operation.ToUpper());
               


                if (e.Status == 0)
                {
                    LogMessage($"Detection Status is 0...Determining Certificate installation state");
                    // Must come before planning, because PlanMsiFeature reads the
                    // CERTINSTALLEDATMACHINELEVEL value this sets.
                    CheckIfCertificateIsInstalledPerMachine();
                    LogMessage($"Starting Plan Action..");
                    PlanAction(AppsBootstrapperApplication.Command.Action);
                }
                else
                {
                    LogMessage($"Detection Status is not 0...Shutting down the Silent Installation");
                    // 1603 is the Windows Installer fatal-error code, used here as the run's
                    // result when detection fails.
                    FinalResult = 1603;
                    AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
                }
            }
        }


        /// <summary>
        /// Marks the app as installed and loads its MSI details from the related bundle record,
        /// then sets the close-applications flag, the operation and the per-machine target from the
        /// related bundle's version and relation.
        /// </summary>
        private void DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            LogMessage($"Detected Related Bundle with product code {e.ProductCode}");

            LogMessage("App is already installed.");
            IsAppAlreadyInstalled = true;
            // The related bundle's product code is used as the bundle id, and false stops
            // DetectRelatedMsi from overwriting the values it loads.
            calcVariablesFromBundleID(e.ProductCode, false);
            // During an uninstall, a Downgrade or None relation means another bundle of the same
            // or a newer version is registered, and BURNRELATEDUPGRADE records that for the
            // engine.
            if (Operation.Equals("Uninstall", StringComparison.OrdinalIgnoreCase) && (e.Operation == RelatedOperation.Downgrade || e.Operation == RelatedOperation.None))
            {
                LogMessage($"Burn Related Upgrade has been detected..Setting BURNRELATEDUPGRADE to 1");
                LogMessage($"Bundle has been updated to version {GetBurnVariable("WixBundleVersion")} so version {e.Version.ToString()} is being uninstalled.");
                SetBurnVariable("BURNRELATEDUPGRADE", "1");
            }
            string BundleUpgradeCode = GetBurnVariable("BUNDLEUPGRADECODE");
            // IsNullOrWhiteSpace already covers the empty-string case, so the check passes only
            // for text that is not blank.
            if (!string.IsNullOrEmpty(BundleUpgradeCode) && !string.IsNullOrWhiteSpace(BundleUpgradeCode))
            {
                LogMessage($"Bundle Upgrade Code is {BundleUpgradeCode}");
                Version minReleasedVersion = _appsBaseVersions.FindVersionByBundleUpgCode(BundleUpgradeCode);
                if (minReleasedVersion != null)
                {
                    LogMessage($"Minimum released version {minReleasedVersion.ToString()} found for Bundle id {BundleUpgradeCode}");
                    LogMessage($"Comparing detected version {e.Version.ToString()} with minimum released version {minReleasedVersion.ToString()} for which applications need to be closed before update");
                    // An installed version equal to or below the minimum asks for applications to
                    // be closed: detected 2.1.0 against minimum 2.1.0 gives 0, so the flag is set,
                    // while 2.2.0 gives 1 and leaves it unchanged.
                    if (e.Version.CompareTo(minReleasedVersion) <= 0)
                    {
                        LogMessage($"Detected version {e.Version.ToString()} is lesser than or equal to minimum released version {minReleasedVersion.ToString()}. Applications(Acad or Revit) need to be closed if running");
                        IsCloseApplicationsRequired = true;
                    }
                    else
                    {
                        LogMessage($"Detected version {e.Version.ToString()} is greater than the minimum released version {minReleasedVersion.ToString()}. Applications(Acad or Revit) need not be closed if running.");
                    }
                }
            }



            LogMessage($"Determining the Operation from the Bundle");
            // Downgrade only sets the flag and leaves the operation as it is; relations not listed
            // here change nothing.
            switch (e.Operation)
            {
                case RelatedOperation.MinorUpdate:
                case RelatedOperation.MajorUpgrade:
                    IsUpgradeScenario = true;
                    Operation = "Update";
                    break;

                case RelatedOperation.Downgrade:
                    IsDowngradeScenario = true;
                    break;

                case RelatedOperation.Repair:
                    IsRepairScenario = true;
                    Operation = "Repair";
                    break;
            }
            LogMessage($"Operation is {Operation}");
            // Re-run now that IsDowngradeScenario may be set; when the detected bundle is this
            // same per-machine version, it sets the operation to Repair.
            checkPerMachineRepair();
            // IsInstallPerMachine was set from the MSI by the bundle lookup above; when that
            // lookup found no product code, it keeps its earlier value.
            if (IsInstallPerMachine)
            {
                DetectedPMBundleToBeProcessed = e.ProductCode;
            }

        }


        /// <summary>
        /// Fallback for when no bundle record resolved the MSI: reads scope, version, location,
        /// platforms and operation straight from the related MSI that Burn reports.
        /// </summary>
        private void DetectRelatedMsi(object sender, DetectRelatedMsiPackageEventArgs e)
        {

            if (isMsiDetectionRequired)
            {

                LogMessage($"Detected Related MSI with product code {e.ProductCode}");
                // Only the APPMSI package id is handled; other related MSIs are ignored apart from
                // being logged.
                if (e.PackageId == "APPMSI")
                {
                    LogMessage("App is already installed.");
                    IsAppAlreadyInstalled = true;
                    LogMessage($"App installed per machine :{e.PerMachine.ToString()}");
                    IsInstallPerMachine = e.PerMachine;
                    // A per-user hit ends MSI detection, so later events, such as a per-machine
                    // copy, cannot replace these values; a per-machine hit lets detection
                    // continue.
                    if (!IsInstallPerMachine)
                    {
                        LogMessage($"Per user msi package detected. No further Msi Detection required.");
                        isMsiDetectionRequired = false;
                    }

                    // The version check is skipped when closing is already required, because it
                    // could only set the flag to true again.
                    if (!IsCloseApplicationsRequired)
                    {
                        string upgradeCodeMsi = GetBurnVariable("UPGRADECODEMSI");
                        Version minReleasedVersion = _appsBaseVersions.FindByMsiUpgradeCode(upgradeCodeMsi);
                        if (minReleasedVersion != null)
                        {
                            LogMessage($"Minimum released version {minReleasedVersion.ToString()} found for MsiUpgradeCode {upgradeCodeMsi}");
                            LogMessage($"Comparing detected version {e.Version.ToString()} with minimum released version {minReleasedVersion.ToString()} for which applications need to be closed before update");
                            if (e.Version.CompareTo(minReleasedVersion) <= 0)
                            {
                                LogMessage($"Detected version {e.Version.ToString()} is lesser than or equal to minimum released version {minReleasedVersion.ToString()}. Applications(Acad or Revit) need to be closed if running");
                                IsCloseApplicationsRequired = true;
                            }
                            else
                            {
                                LogMessage($"Detected version {e.Version.ToString()} is greater than the minimum released version {minReleasedVersion.ToString()}. Applications(Acad or Revit) need not be closed if running.");
                            }
                        }
                    }



                    // Normalized the same way as in getMsiOnlyPackages: a code with neither brace
                    // gets both added.
                    var normalizedProductCode = e.ProductCode;
                    if (!normalizedProductCode.StartsWith("{") && !normalizedProductCode.EndsWith("}"))
                    {
                        LogMessage($"Normalizing Product Code: {normalizedProductCode}");
                        normalizedProductCode = "{" + normalizedProductCode + "}";
                    }
                    LogMessage($"Normalized Product Code: {normalizedProductCode}");
                    var installedProduct = new ProductInstallation(normalizedProductCode);
                    InstalledVersion = installedProduct.ProductVersion.ToString();
                    InstalledLocation = installedProduct.InstallLocation;
                    LogMessage($"Getting the selected Platforms");
                    reCalcSelectedPlatforms(installedProduct);
                    // Uses the same relation-to-operation mapping as DetectRelatedBundle, so
                    // whichever handler runs last decides the operation.
                    switch (e.Operation)
                    {
                        case RelatedOperation.MinorUpdate:
                        case RelatedOperation.MajorUpgrade:
                            IsUpgradeScenario = true;
                            Operation = "Update";
                            break;

                        case RelatedOperation.Downgrade:
                            IsDowngradeScenario = true;
                            break;

                        case RelatedOperation.Repair:
                            IsRepairScenario = true;
                            Operation = "Repair";
                            break;
                    }
                    LogMessage($"Operation is {Operation}");


                }
            }

        }

        /// <summary>
        /// Sets every package except pckToBePlanned to None, so each plan acts on a single MSI,
        /// either the per-machine or the per-user one.
        /// </summary>
        private void PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {

            // The check ignores case, so "appmsi_peruser" and "APPMSI_PERUSER" both match.
            if (!e.PackageId.Equals(pckToBePlanned, StringComparison.OrdinalIgnoreCase))
            {
                LogMessage($"Setting state of package {e.PackageId} to None");
                e.State = RequestState.None;

            }
        }

        /// <summary>
        /// A failed plan records its status and, in a silent run, shuts down the dispatcher, since
        /// Apply is never reached in that case.
        /// </summary>
        private void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (e.Status != 0)
            {
                LogMessage($"Plan phase failed with status {e.Status}. Apply will not be started.");
                FinalResult = e.Status;
                if (IsSilentInstallation)
                {
                    AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
                }
                return;
            }
            LogMessage("Plan phase Completed. Starting the Apply.");
            // Apply starts straight from PlanComplete, so every run whose plan succeeds also
            // applies without waiting for user input.
            ApplyAction();
        }


        #region Actions

        /// <summary>
        /// pckToBePlanned must be chosen before Engine.Plan, because PlanPackageBegin reads it
        /// during planning.
        /// </summary>
        public void PlanAction(LaunchAction action)
        {
            // An undefined PERUSER comes back as an empty string, so the per-machine "APPMSI"
            // stays the planned package.
            if (GetBurnVariable("PERUSER").Equals("1"))
            {
                pckToBePlanned = "APPMSI_PERUSER";
            }
            LogMessage($"Msi package to be planned is {pckToBePlanned}");
                LogMessage($"Planning action..{action.ToString()}");
            AppsBootstrapperApplication.Engine.Plan(action);
        }

        /// <summary>
        /// Called from PlanComplete after a successful plan; the result arrives later through
        /// ApplyComplete.
        /// </summary>
        public void ApplyAction()
        {
            LogMessage($"Applying action..{Operation}");
            AppsBootstrapperApplication.Engine.Apply(hwnd);
        }

        #endregion Actions

        #region Wrapers to Engine

        /// <summary>
        /// All log output goes through the engine at Standard level, so it ends up in the bundle's
        /// log.
        /// </summary>
        public void LogMessage(string message)
        {
            AppsBootstrapperApplication.Engine.Log(LogLevel.Standard, message);
        }

        public void SetBurnVariable(string variableName, string value)
        {
            LogMessage($"Setting engine variable {variableName} to {value}");
            // Sets the value as a string variable, creating it if it is not yet defined.
            AppsBootstrapperApplication.Engine.StringVariables[variableName] = value;
        }

        /// <summary>
        /// Returns an empty string for an undefined variable, so callers can call Equals on the
        /// result without a null check.
        /// </summary>
        public string GetBurnVariable(string variableName)
        {
            string res = string.Empty;
            if (AppsBootstrapperApplication.Engine.StringVariables.Contains(variableName))
            {
                // FormatString expands any [Name] references inside the stored value before it is
                // returned.
                res = AppsBootstrapperApplication.Engine.FormatString(AppsBootstrapperApplication.Engine.StringVariables[variableName]);
            }
            return res;

        }

        #endregion
        /// <summary>
        /// Records in CERTINSTALLEDATMACHINELEVEL where the publisher certificate stands: "1" for a
        /// per-machine install, "2" when a per-user install finds one in the machine's
        /// TrustedPublisher store, and "0" when it finds none.
        /// </summary>
        public void CheckIfCertificateIsInstalledPerMachine()
        {
            if (GetBurnVariable("PERUSER") == "1")

            {
                LogMessage("Checking if certificate is already installed at Local Machine level");
                var x509Store = new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine);
                x509Store.Open(OpenFlags.ReadOnly);
                // The search matches the subject name given here, and true keeps only certificates
                // that pass validation.
                var certsByName = x509Store.Certificates.Find(X509FindType.FindBySubjectName, "Melvemex", true);
                if (certsByName.Count > 0)
                {
                    LogMessage("Installed Melvemex certificate(s) found at Local Machine level in TrustedPublishers folder");
                    foreach (var currCert in certsByName)
                    {
                        // A subject match alone is not enough; the friendly name must also start
                        // with the given prefix before "2" is set.
                        if (currCert.FriendlyName.StartsWith("MelvemexCert"))
                        {
                            LogMessage($"Melvemex certificate with friendly name {currCert.FriendlyName} found");
                            LogMessage("Setting CERTINSTALLEDATMACHINELEVEL to 2, to not install or modify the certificate.");
                            // The first matching certificate is enough, so the loop stops after
                            // one. If certificates match by subject but none has the prefix, the
                            // variable is not set here.
                            SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "2");
                            break;
                        }
                    }
                   x509Store.Close();

                }
                else
                {
                    LogMessage("No Melvemex certificate is installed at the Local Machine Level in TrustedPublishers folder");
                    SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "0");
                }
            }
            else
            {
                SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "1");
                LogMessage("Installation is perMachine. Existence of certificate check not required");
            }

        }

        /// <summary>
        /// Helper to log multiple messages to engine
        /// </summary>
        /// <param name="messages">List of messages to log</param>
        public void LogMessages(List<string> messages)
        {
            // Each message is logged through LogMessage at Standard level, in list order.
            foreach (string message in messages)
            {
                LogMessage(message);
            }

        }

    }
}
