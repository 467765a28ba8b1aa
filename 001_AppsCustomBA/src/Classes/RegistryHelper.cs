using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppsCustomBA.Classes
{
    /// <summary>
    /// Registry access for the bundle registrations (Add/Remove Programs) and the Windows Installer
    /// product data. Every hive is opened in the 64-bit view.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Uninstall key below a hive (HKLM, HKCU or HKU\&lt;sid&gt;) that holds one subkey per registration.
        /// </summary>
        public const string RegistrationPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        // Burn registers each bundle as a dependent of the packages it installed:
        // Dependencies\<package provider>\Dependents\<bundle provider>. An MSI's provider is its product code.
        private const string DependenciesPath = @"SOFTWARE\Classes\Installer\Dependencies";

        // Windows Installer keeps the related products of an upgrade code as packed GUIDs: per
        // machine below HKLM, per user below HKCU.
        private const string MachineUpgradeCodesPath = @"SOFTWARE\Classes\Installer\UpgradeCodes";
        private const string UserUpgradeCodesPath = @"SOFTWARE\Microsoft\Installer\UpgradeCodes";

        /// <summary>
        /// Opens a subkey of the hive, or returns null when it does not exist.
        /// </summary>
        public static RegistryKey GetRegistryKey(string subKey, RegistryHive hive, bool writable = false)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            {
                return baseKey.OpenSubKey(subKey, writable);
            }
        }

        /// <summary>
        /// Returns a value as text, or null when the key or the value does not exist.
        /// </summary>
        public static string getRegistryKeyValue(RegistryHive hive, string subKey, string valueName)
        {
            using (RegistryKey key = GetRegistryKey(subKey, hive))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// BundleCachePath of the per-user (HKCU) registration of the bundle.
        /// </summary>
        public static string readCUBundleCachePath(string providerKey)
        {
            return getRegistryKeyValue(RegistryHive.CurrentUser, RegistrationPath + "\\" + providerKey, "BundleCachePath");
        }

        /// <summary>
        /// Writes EstimatedSize (in KB, as Add/Remove Programs reads it) into the registration,
        /// in HKCU when the key is there, otherwise in HKLM.
        /// </summary>
        public static void modifyInstallSize(string uninstallSubKey, long installSizeBytes)
        {
            using (RegistryKey key = GetRegistryKey(uninstallSubKey, RegistryHive.CurrentUser, true) ?? GetRegistryKey(uninstallSubKey, RegistryHive.LocalMachine, true))
            {
                if (key == null)
                {
                    throw new InvalidOperationException(string.Format("Registration {0} not found in HKCU or HKLM", uninstallSubKey));
                }
                key.SetValue("EstimatedSize", (int)(installSizeBytes / 1024), RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Removes the per-user (HKCU) registration of the bundle. Returns the log lines.
        /// </summary>
        public static List<string> deleteBundleRegistration(string providerKey)
        {
            List<string> log = new List<string>();
            log.Add(string.Format("Deleting the key HKCU\\{0}\\{1}", RegistrationPath, providerKey));
            try
            {
                using (RegistryKey registrations = GetRegistryKey(RegistrationPath, RegistryHive.CurrentUser, true))
                using (RegistryKey registration = registrations == null ? null : registrations.OpenSubKey(providerKey))
                {
                    if (registration == null)
                    {
                        log.Add("No per-user bundle registration found.");
                    }
                    else
                    {
                        registrations.DeleteSubKeyTree(providerKey);
                        log.Add("Deletion of per-user bundle registration completed.");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(string.Format("Deleting the per-user bundle registration failed : {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    log.Add(string.Format("Inner exception : {0}", ex.InnerException.Message));
                }
            }
            return log;
        }

        /// <summary>
        /// Every Burn registration of the app (DisplayName equal to appName) in HKCU (isperuser "1")
        /// and HKLM (isperuser "0"), with the braced product code of the MSI it installed.
        /// </summary>
        public static List<BundlePackages> getBundlePackages(string appName)
        {
            List<BundlePackages> packages = new List<BundlePackages>();
            foreach (var hive in new[] { new KeyValuePair<RegistryHive, string>(RegistryHive.CurrentUser, "1"), new KeyValuePair<RegistryHive, string>(RegistryHive.LocalMachine, "0") })
            {
                using (RegistryKey registrations = GetRegistryKey(RegistrationPath, hive.Key))
                {
                    if (registrations == null)
                    {
                        continue;
                    }
                    foreach (string subKeyName in registrations.GetSubKeyNames())
                    {
                        using (RegistryKey registration = registrations.OpenSubKey(subKeyName))
                        {
                            if (registration == null)
                            {
                                continue;
                            }
                            string providerKey = registration.GetValue("BundleProviderKey") as string;
                            if (string.IsNullOrEmpty(providerKey) || !string.Equals(registration.GetValue("DisplayName") as string, appName, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            packages.Add(new BundlePackages(providerKey, getBundleProductCode(providerKey), hive.Value, registration.GetValue("BundleVersion") as string ?? string.Empty));
                        }
                    }
                }
            }
            return packages;
        }

        /// <summary>
        /// Product codes installed for the upgrade code, per machine and for the current user.
        /// </summary>
        public static List<Guid> GetProductCodes(Guid upgradeCode)
        {
            List<Guid> productCodes = new List<Guid>();
            string packedUpgradeCode = transposeGuid(upgradeCode.ToString("N"));
            foreach (var location in new[] { new KeyValuePair<RegistryHive, string>(RegistryHive.LocalMachine, MachineUpgradeCodesPath), new KeyValuePair<RegistryHive, string>(RegistryHive.CurrentUser, UserUpgradeCodesPath) })
            {
                using (RegistryKey upgradeCodeKey = GetRegistryKey(location.Value + "\\" + packedUpgradeCode, location.Key))
                {
                    if (upgradeCodeKey == null)
                    {
                        continue;
                    }
                    foreach (string packedProductCode in upgradeCodeKey.GetValueNames().Where(x => x.Length == 32))
                    {
                        Guid productCode;
                        if (Guid.TryParseExact(transposeGuid(packedProductCode), "N", out productCode) && !productCodes.Contains(productCode))
                        {
                            productCodes.Add(productCode);
                        }
                    }
                }
            }
            return productCodes;
        }

        /// <summary>
        /// Braced product code of the MSI package whose dependency record lists the bundle as a
        /// dependent, or an empty string when none is found.
        /// </summary>
        private static string getBundleProductCode(string bundleProviderKey)
        {
            foreach (RegistryHive hive in new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine })
            {
                using (RegistryKey dependencies = GetRegistryKey(DependenciesPath, hive))
                {
                    if (dependencies == null)
                    {
                        continue;
                    }
                    foreach (string provider in dependencies.GetSubKeyNames())
                    {
                        Guid productCode;
                        if (!Guid.TryParse(provider, out productCode) || provider.Equals(bundleProviderKey, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        using (RegistryKey dependent = dependencies.OpenSubKey(provider + "\\Dependents\\" + bundleProviderKey))
                        {
                            if (dependent != null)
                            {
                                return productCode.ToString("B").ToUpperInvariant();
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts between a GUID in "N" form and the packed form Windows Installer uses in the
        /// registry: the first three groups reversed, the remaining bytes with their two hex digits
        /// swapped. The conversion is its own inverse.
        /// </summary>
        private static string transposeGuid(string guid)
        {
            char[] chars = guid.ToUpperInvariant().ToCharArray();
            Array.Reverse(chars, 0, 8);
            Array.Reverse(chars, 8, 4);
            Array.Reverse(chars, 12, 4);
            for (int i = 16; i < 32; i += 2)
            {
                Array.Reverse(chars, i, 2);
            }
            return new string(chars);
        }
    }
}
