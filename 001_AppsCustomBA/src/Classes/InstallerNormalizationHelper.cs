/*
 * Moves a bundle registration to per-machine and removes what the per-user install left behind,
 * logging each step. Instance methods take the bundle provider key, the install scope and the MSI
 * size from the shared BootstrapperApplicationModel and send their log lines to it. They read the
 * MSI size from the bundle data, write a size into the registration, remove the per-machine
 * package cache, and delete the per-user cache folder and registration. The static
 * normalizePMBundleRegistration copies the registration values into HKLM, copies the cached bundle
 * files into the ProgramData package cache and rewrites the paths in the copied values. Static
 * methods cannot reach the model, so they return their log lines as a list for the caller to
 * write.
 */
using AppsCustomBA.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AppsCustomBA.Classes
{
    public class InstallerNormalizationHelper
    {
        /// <summary>
        /// Supplies Burn variables, install scope, MSI size and logging to every instance method;
        /// it is readonly and set only by the constructor.
        /// </summary>
        readonly BootstrapperApplicationModel _model;
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="model"></param>
        public InstallerNormalizationHelper(BootstrapperApplicationModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Return the size of the msi package inside the bundle
        /// </summary>
        /// <returns></returns>
        public long getInstallsizeLong()
        {
            // Stays 0 when anything below fails, so callers get 0 rather than an exception for a
            // missing or unreadable size.
            long installsize = 0;
            try
            {
               // Loads and deserializes the bundle data file on every call, then picks the single
               // package whose Id is APPMSI in any casing. No such package makes SingleOrDefault
               // return null and the property access throw. Two such packages make SingleOrDefault
               // throw, and a non-numeric InstalledSize makes long.Parse throw. Each of these
               // cases ends in the catch. For example, an InstalledSize of "52428800" yields
               // 52428800.
               installsize = long.Parse(BundleInfoLoader.Load().Packages.SingleOrDefault(x => x.Id.Equals("APPMSI", StringComparison.OrdinalIgnoreCase)).InstalledSize);                
            }
            catch (Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured while getting the size of the msi package inside the bundle. Error message : {0}", ex.Message));
                if(ex.InnerException != null)
                {
                    _model.LogMessage(string.Format("Inner Exception message : {0}", ex.InnerException.Message));
                }
            }
            return installsize;
        }

        /// <summary>
        /// Correction of estimated size in the control panel
        /// </summary>
        public void correctSizeInRegistry()
        {
            _model.LogMessage("Attempting to correct the Estimated size in the registry");
            try
            {
                // WixBundleProviderKey is used as the name of the bundle's key under
                // RegistryHelper.RegistrationPath.
                string bundleProductCode = _model.GetBurnVariable("WixBundleProviderKey");
                // The size passed is whatever _model.MsiInstallSize holds at call time; this
                // method does not compute it. Any exception, such as one for a missing key, is
                // only logged.
                RegistryHelper.modifyInstallSize(RegistryHelper.RegistrationPath + "\\" + bundleProductCode, _model.MsiInstallSize);                
            }
            catch (Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured while trying to correct the size in the regsitry. Exception message :{0}", ex.Message));
                if (ex.InnerException != null)
                {
                    _model.LogMessage(string.Format("Inner Exception message :{0}", ex.InnerException.Message));
                }
            }
        }

        /// <summary>
        /// Remove the per machine package cache Folder and all its contents
        /// </summary>
        public void removeBundlePackageCache()
        {
            _model.LogMessage("RemoveBundlePackageCache Begin");
            // Only per-machine installs have their cache removed here. For a per-user install the
            // method just logs and returns.
            if (_model.IsInstallPerMachine)
            {
                //BundlePackageCacheDirectory = ProgramData\Package Cache\#BundleProductCode
                string perMachinePackageCache = Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"),
                "Package Cache", _model.GetBurnVariable("WixBundleProviderKey"));
                // The folder is %PROGRAMDATA%\Package Cache\<provider key>.
                _model.LogMessage(string.Format("Bundle Cache Folder : {0}", perMachinePackageCache));
                DirectoryInfo perMachineCacheInfo = new DirectoryInfo(perMachinePackageCache);
                try
                {
                    // A missing folder is skipped without a log line. Each line that
                    // DeleteDirectory returns is passed on to the model.
                    if(perMachineCacheInfo.Exists)
                    {
                        foreach (var log in NativeMethodsHelper.DeleteDirectory(perMachineCacheInfo.FullName))
                        {
                            _model.LogMessage(log);
                        }
                    }
                    
                }
                catch(Exception ex)
                {
                    _model.LogMessage(string.Format("Removal of Per Machine Package Cache Failed: {0}", ex.Message));
                    if(ex.InnerException !=null)
                    {
                        _model.LogMessage(string.Format("Inner Exception: {0}", ex.InnerException.Message));
                    }
                }                
            }
            else
            {
                _model.LogMessage("No explicit removal of package cache needed");
            }
        }

        /// <summary>
        /// Delete Per User Registration
        /// </summary>
        public void deleteOldBundleRegistration()
        {
            // Per-user leftovers are removed only when the install is per-machine; a per-user
            // install keeps them.
            if (_model.IsInstallPerMachine)
            {
                _model.LogMessage("Deleting old registration files");

                try
                {
                    _model.LogMessage("Deleting the Old Bundle Cache Directory");
                    // Targets %LOCALAPPDATA%\Package Cache\<provider key>, the per-user cache of
                    // the same bundle for the account running this code.
                    DirectoryInfo oldBundleCacheInfo = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA"), "Package Cache", _model.GetBurnVariable("WixBundleProviderKey")));
                    // Files are deleted one by one so each is logged, then Delete(true) removes
                    // the emptied subfolders and the root. If the folder does not exist, GetFiles
                    // throws and only a log entry results.
                    foreach (FileInfo file in oldBundleCacheInfo.GetFiles("*", SearchOption.AllDirectories))
                    {
                        _model.LogMessage(string.Format("Deleting.. : {0}", file.FullName));
                        file.Delete();
                        _model.LogMessage(string.Format("Deleted : {0}", file.FullName));
                    }
                    oldBundleCacheInfo.Delete(true);
                }
                catch (Exception ex)
                {
                    _model.LogMessage(string.Format("Exception occured while deleting old registration files : {0} ", ex.Message));
                    if(ex.InnerException != null)
                    {
                        _model.LogMessage(string.Format("Inner Exception: {0} ", ex.InnerException.Message));
                    }
                }

                // Runs outside the try above, so the registry registration is deleted even when
                // the cache folder could not be removed.
                foreach (var log in RegistryHelper.deleteBundleRegistration(_model.GetBurnVariable("WixBundleProviderKey")))
                {
                    _model.LogMessage(log);
                }
            }
        }

        /// <summary>
        /// Read the old bundle cache path from registry
        /// </summary>
        /// <returns></returns>
        public string readBundleCachePath()
        {
            // The provider key comes from the model and RegistryHelper does the read; its result
            // is passed through unchanged.
            return RegistryHelper.readCUBundleCachePath(_model.GetBurnVariable("WixBundleProviderKey")); 
        }


        /// <summary>
        /// Normalize the bundle registration to perMachine. Copy to HKLM and change the content of the BundleCachePath to ProgramData folder
        /// </summary>
        /// <param name="bundleProductCode"></param>
        /// <returns></returns>
        public static List<string> normalizePMBundleRegistration(string bundleProductCode)
        {
            List<string> normLog = new List<string>();
            // Only these four values get the old cache path replaced; any other copied value that
            // holds it keeps it.
            List<string> registryKeyList = new List<string>() { "BundleCachePath", "DisplayIcon", "QuietUninstallString", "UninstallString" };
            //HKCU
            string RegistrationPath = RegistryHelper.RegistrationPath + "\\" + bundleProductCode.ToUpper();
            normLog.Add(string.Format("Bundle Registration Path : {0}", RegistrationPath));
            try
            {
                normLog.Add("Copying the Bundle Registry from HKCU to HKLM");
                //copy the content to HKLM
                var copyToHKLM = CopyRegistrationToMachineLevel(RegistrationPath);
                normLog.Add(string.Format("ExitCode {0} : {1}", copyToHKLM.Key.ToString(), copyToHKLM.Value));
                if (copyToHKLM.Key.Equals(0))
                {
                    normLog.Add("Correcting the Paths in the new registration");
                    //get the old cache path
                    //HKLM
                    string oldCacheBundleCachePath = RegistryHelper.getRegistryKeyValue(RegistryHive.LocalMachine, RegistrationPath, "BundleCachePath");
                    normLog.Add(string.Format("Old Bundle Cache Path : {0}", oldCacheBundleCachePath));
                    if (File.Exists(oldCacheBundleCachePath))
                    {
                        normLog.Add("Old Bundle Cache Path exists");
                        FileInfo oldBundleCacheExeinfo = new FileInfo(oldCacheBundleCachePath);
                        if (oldBundleCacheExeinfo != null)
                        {
                            normLog.Add("Formulating the new Bundle Cache Directory");
                            normLog.Add(string.Format("New bundle cache directory: {0}", Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"),
                        "Package Cache", oldBundleCacheExeinfo.Directory.Name)));
                            //create the directory
                            DirectoryInfo newBundleCacheDirInfo = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"),
                        "Package Cache", oldBundleCacheExeinfo.Directory.Name));
                            normLog.Add(string.Format("Creating New Bundle Cache Directory {0}", newBundleCacheDirInfo.FullName));
                            // Create does nothing when the folder already exists, so a rerun
                            // reuses it. The new folder keeps the old folder's name, such as {id},
                            // under %PROGRAMDATA%\Package Cache.
                            newBundleCacheDirInfo.Create();
                            FileInfo newBundleExe = new FileInfo(Path.Combine(newBundleCacheDirInfo.FullName, oldBundleCacheExeinfo.Name));
                            string newBundleExePath = newBundleExe.FullName;
                            normLog.Add(string.Format("New Bundle Cache Path: {0}", newBundleExePath));
                            normLog.Add(string.Format("Copying contents from {0} to {1}", oldBundleCacheExeinfo.Directory.FullName, newBundleExe.Directory.FullName));

                            //copy the contents
                            foreach (FileInfo file in oldBundleCacheExeinfo.Directory.GetFiles())
                            {
                                normLog.Add(string.Format("Copying {0} to {1}", file.FullName, Path.Combine(newBundleCacheDirInfo.FullName, file.Name)));
                                // Only top-level files are copied, overwriting files of the same
                                // name; subfolders of the old cache folder are not copied.
                                file.CopyTo(Path.Combine(newBundleCacheDirInfo.FullName, file.Name), true);
                            }

                            //substitution of the path to the new location and replace the registry key   
                            normLog.Add(string.Format("Replacing {0} with {1} in the New Bundle registration", oldCacheBundleCachePath, newBundleExePath));

                            // Reopens the HKLM copy writable; its values were written by
                            // CopyRegistrationToMachineLevel above.
                            RegistryKey rkOfNewBundleReg = RegistryHelper.GetRegistryKey(RegistrationPath, RegistryHive.LocalMachine, true);
                            foreach (var key in registryKeyList)
                            {
                                var value = rkOfNewBundleReg.GetValue(key);
                                // Values that are absent, where GetValue returns null, or that are
                                // not strings are skipped.
                                if (value is string)
                                {
                                    // String.Replace is ordinal and case-sensitive, so only exact
                                    // occurrences of the old path change. For example, "<old
                                    // dir>\bundle.exe" /uninstall becomes "<ProgramData>\Package
                                    // Cache\{id}\bundle.exe" /uninstall.
                                    value = value.ToString().Replace(oldCacheBundleCachePath, newBundleExePath);
                                    normLog.Add(string.Format("New valud of {0} is {1}.. Replacing", key, (string)value));
                                    // SetValue with a string argument writes REG_SZ, whatever kind
                                    // the copied value had.
                                    rkOfNewBundleReg.SetValue(key, value);
                                }
                            }
                            normLog.Add("Normalization of PerMachine registration completed.");
                        }
                    }
                    else
                    {
                        normLog.Add(string.Format("Normalization of PerMachine registration failed: Old Bundle Cache Path '{0}' does not exist.", oldCacheBundleCachePath));
                    }
                }
                else
                {
                    normLog.Add("Normalization of PerMachine registration failed: Non-zero Exit Code is retured");
                }

            }
            catch (Exception ex)
            {
                normLog.Add(string.Format("Exception Occured while Normalizing Per Machine Registry : {0} ", ex.Message));
                if (ex.InnerException != null)
                {
                    normLog.Add(string.Format("Inner Exception Message is : {0}", ex.InnerException.Message));
                }
            }
            // The outcome is reported only as text in the returned list; there is no separate
            // status value.
            return normLog;
        }

        /// <summary>
        /// Copy Per User Registration to Per Machine Registration
        /// </summary>
        /// <param name="pathRegistry"></param>
        internal static KeyValuePair<int, string> CopyRegistrationToMachineLevel(string pathRegistry)
        {
            // A key of 0 means the values were copied and 1 means failure, with the value holding
            // a message. Exceptions are turned into that pair rather than thrown.
            RegistryHive registryHive = RegistryHive.LocalMachine;
            try
            {
                RegistryKey registrySoftwareHKCU = null;
                // When the current user's hive has no such key, the HKEY_USERS scan below is
                // tried.
                registrySoftwareHKCU = RegistryHelper.GetRegistryKey(pathRegistry, RegistryHive.CurrentUser);
                //try to find in the HKUsers
                if (registrySoftwareHKCU == null)
                {
                    //here we simply search till the first legible user having the registration details and exit from the loop.. ideally there should be only one userid
                    try
                    {
                        using (RegistryKey users = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Registry64))
                        {
                            // Skips the subkeys ending in "classes" and takes the first user whose
                            // hive contains the path, in GetSubKeyNames order.
                            foreach (string user in users.GetSubKeyNames().Where(x => !(x.EndsWith("classes", StringComparison.OrdinalIgnoreCase))))
                            {
                                registrySoftwareHKCU = users.OpenSubKey(user + "\\" + pathRegistry);
                                if (registrySoftwareHKCU != null) break;
                            }
                        }                                                
                    }
                    catch(Exception ex)
                    {
                        string returnvalue = string.Format("Exception occured while getting Source registry from HKEY_USERS hive : {0}", ex.Message);
                        if (ex.InnerException != null)
                        {
                            returnvalue += ";" + string.Format("Inner Exception: {0}", ex.InnerException.Message);
                        }
                        // A failure while scanning HKEY_USERS ends with code 1 before anything is
                        // written to HKLM.
                        return new KeyValuePair<int, string>(1, returnvalue);
                    }                 
                }

                //destinaitn is here LocalMachine
                RegistryKey registrySoftwareHKLM = null;
                // The destination is opened writable, or created under the 64-bit view, before the
                // source is checked.
                registrySoftwareHKLM = RegistryHelper.GetRegistryKey(pathRegistry, registryHive, true);
                //here we create the key for HKLM
                if (registrySoftwareHKLM == null)
                {
                    registrySoftwareHKLM = RegistryKey.OpenBaseKey(registryHive, RegistryView.Registry64);
                    registrySoftwareHKLM = registrySoftwareHKLM.CreateSubKey(pathRegistry);
                }

                if (registrySoftwareHKCU != null)
                {
                    // Each value keeps its original kind, so expandable strings and DWORDs keep
                    // their type. Subkeys are not copied, and values already in HKLM but absent
                    // from the source are left in place.
                    foreach (string valueName in registrySoftwareHKCU.GetValueNames())
                    {
                        registrySoftwareHKLM.SetValue(valueName, registrySoftwareHKCU.GetValue(valueName),registrySoftwareHKCU.GetValueKind(valueName));
                    }
                    registrySoftwareHKCU.Dispose();
                }
                else
                {
                    if (registrySoftwareHKLM != null)
                    {
                        registrySoftwareHKLM.Dispose();
                    }
                    return new KeyValuePair<int, string>(1, "Registry Source could not be found in neither HKCU nor in HKEY_USERS");
                }

                if (registrySoftwareHKLM != null)
                {
                    registrySoftwareHKLM.Dispose();
                }
                return new KeyValuePair<int, string>(0, "RegistryKey successfully copied");
            }
            catch(Exception ex)
            {
                return new KeyValuePair<int, string>(1, ex.Message);
            }
        }


    }
}
