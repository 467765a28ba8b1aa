/*
 * Removes a previously installed per-machine bundle by running its quiet uninstall command, then
 * cleans up a per-user copy of its registration. The constructor takes the old bundle's id from
 * the model's detected packages and searches HKEY_USERS for a registration of it. Both results are
 * kept in fields that UninstallPreviousBundle and its helpers share. The uninstall command comes
 * from HKLM, then from that HKEY_USERS registration, then is built from a package cache folder
 * found on disk. Only a zero exit code from the uninstaller leads to deleting the HKEY_USERS
 * registration and its cache folder. The static removeLMBundleReg uses none of this state and
 * returns its log lines as a list.
 */
using AppsCustomBA.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace AppsCustomBA.Classes
{
    public class InstallerUnregistrationHelper
    {
        readonly BootstrapperApplicationModel _model;
        /// <summary>
        /// Bundle id of the first detected per-machine package, or null when there is none; set
        /// once in the constructor.
        /// </summary>
        private readonly string _oldPMBundlePrdCode;
        /// <summary>
        /// Writable handle to the registration parent key in the user hive that holds the old
        /// bundle, or null. UninstallPreviousBundle disposes it at its end.
        /// </summary>
        RegistryKey _prevBundleRegHKeyUsers;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="model"></param>
        public InstallerUnregistrationHelper(BootstrapperApplicationModel model)
        {
            _model = model;
            // The bundle id must be read before the HKEY_USERS search, which takes it as its
            // argument.
            _oldPMBundlePrdCode = getOldPerMachineBundlePrdCode();
            _prevBundleRegHKeyUsers = _getPrevPMBndlRegFromHkeyUsers(_oldPMBundlePrdCode,_model.GetBurnVariable("APPNAME"));
        }

        /// <summary>
        /// Uninstall the previous Bundle version.
        /// </summary>
        /// <returns></returns>
        public int UninstallPreviousBundle()
        {
            // Starts at 1 so that a missing uninstall command or any exception reports failure.
            int exitCode = 1;
            try
            {
                var quietUninstallStr = getQuietUninstallString();

                if (!string.IsNullOrWhiteSpace(quietUninstallStr))
                {
                    exitCode = ExecuteUninstallProcess(quietUninstallStr);
                    if (exitCode == 0)
                    {
                        if (_prevBundleRegHKeyUsers != null)
                        {
                            // The command is read from the HKEY_USERS registration before the next
                            // line deletes that registration, after which it could no longer be
                            // read.
                            string oldQuietUninstallStr = getQuietUninstallStrFromHkeyUsers();
                            _prevBundleRegHKeyUsers.DeleteSubKeyTree(_oldPMBundlePrdCode);
                            // The executable path is the text before the first " /", with quotes
                            // trimmed. For example, "<dir>\setup.exe" /uninstall /quiet gives
                            // <dir>\setup.exe, and that folder is then deleted.
                            FileInfo oldUninstExeInfo = new FileInfo(oldQuietUninstallStr.Split(new string[] { " /" }, StringSplitOptions.RemoveEmptyEntries).ElementAt(0).Trim('"'));
                            _model.LogMessages(NativeMethodsHelper.DeleteDirectory(oldUninstExeInfo.DirectoryName));
                        }
                    }
                    else
                    {
                        _model.LogMessage("Execution of uninstallation process ended with a non zero exit code.");
                    }
                }
                else
                {
                    _model.LogMessage("QuietUninstallString could not be found...");
                }
            }
            catch (Exception ex)
            {                
            }
            // Runs outside the try, so the handle is disposed even after an exception.
            if (_prevBundleRegHKeyUsers != null)
            {
                _prevBundleRegHKeyUsers.Dispose();
            }
            return exitCode;
        }

        /// <summary>
        /// Returns QuietUninstallString
        /// </summary>
        /// <returns></returns>
        private string getQuietUninstallString()
        {
            string quietUninstallStr = null;

            // read from HKLM
            _model.LogMessage("Attempting to get the QuietUninstallString from HKLM");
            try
            {
                // Lookup order is the HKLM value, then the HKEY_USERS registration, then a command
                // built from the package cache for DetectedPMBundleToBeProcessed, and last one
                // built for the old per-machine bundle id. The first non-blank result is used.
                quietUninstallStr = readLMQuietUninstallString(_oldPMBundlePrdCode);
                if (string.IsNullOrWhiteSpace(quietUninstallStr))
                {
                    _model.LogMessage("QuietUninstallString could not be retrieved from HKLM..Trying to get it from HKEY_USERS");
                    quietUninstallStr = getQuietUninstallStrFromHkeyUsers();
                    if (string.IsNullOrWhiteSpace(quietUninstallStr))
                    {
                        _model.LogMessage("QuietUninstallString could not be retrieved from HKEY_USERS..Trying to formulate it");
                        _model.LogMessage(string.Format("Formulating QuietUninstallString from DetectedPMBundleToBeProcessed: {0}",
                                                                                                    _model.DetectedPMBundleToBeProcessed));

                        quietUninstallStr = formulateQuietUninstallStringFromPrdCode(_model.DetectedPMBundleToBeProcessed);

                        if (!string.IsNullOrWhiteSpace(quietUninstallStr))
                        {
                            _model.LogMessage(string.Format("Formulated QuietUninstallString: {0}", quietUninstallStr));
                        }
                        else
                        {
                            _model.LogMessage(string.Format("Formulating QuietUninstallString from _OldPMBundlePrdCode: {0}",
                                                                                                    _oldPMBundlePrdCode));
                            quietUninstallStr = formulateQuietUninstallStringFromPrdCode(_oldPMBundlePrdCode);
                            if (!string.IsNullOrWhiteSpace(quietUninstallStr))
                            {
                                _model.LogMessage(string.Format("Formulated QuietUninstallString: {0}", quietUninstallStr));
                            }
                            else
                            {
                                _model.LogMessage("QuietUninstallString could not be formulated");
                            }
                        }
                    }
                    else
                    {
                        _model.LogMessage(string.Format("QuietUninstallString: {0}", quietUninstallStr));
                    }
                }
                else
                {
                    _model.LogMessage(string.Format("QuietUninstallString: {0}", quietUninstallStr));
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage("QuietUninstall string could not be found...");
            }
            return quietUninstallStr;
        }

        /// <summary>
        /// executes the uninstall process and waits for 200 s for it to end or until the process ends
        /// </summary>
        /// <param name="quietUninstallStr"></param>
        /// <returns></returns>
        private int ExecuteUninstallProcess(string quietUninstallStr)
        {
            int exitCode = 1;
            try
            {                
                _model.LogMessage("Begin execution of uninstallation of previous bundle version");
                // Splitting on " /" separates the program from its switches. For example,
                // "<path>\setup.exe" /uninstall /quiet gives FileName "<path>\setup.exe" with its
                // quotes and Arguments " /uninstall /quiet". The next lines turn those arguments
                // into "-uninstall -quiet -burn.related.upgrade".
                string[] quietUninstparts = quietUninstallStr.Split(new string[] { " /" }, StringSplitOptions.RemoveEmptyEntries);
                ProcessStartInfo startinfo = new ProcessStartInfo();
                startinfo.FileName = quietUninstparts[0];
                for (int i = 1; i < quietUninstparts.Length; i++)
                {
                    startinfo.Arguments = startinfo.Arguments + " /" + quietUninstparts[i];
                }
                // Every '/' in the arguments becomes '-', including any inside a switch value, and
                // -burn.related.upgrade is always appended.
                startinfo.Arguments = startinfo.Arguments.TrimStart(' ').Replace('/', '-') + " -burn.related.upgrade";
                _model.LogMessage(string.Format("Filename: {0}", startinfo.FileName));
                _model.LogMessage(string.Format("Arguments: {0}", startinfo.Arguments));
                startinfo.CreateNoWindow = true;
                // Shell execution with the runas verb requests elevation. Declining it raises a
                // Win32Exception, whose native error code becomes the result.
                startinfo.UseShellExecute = true;
                startinfo.Verb = "runas";
                Process process = new Process() { StartInfo = startinfo, EnableRaisingEvents = true };
                _model.LogMessage("Starting process..and waiting for it to exit");
                process.Start();
                // Waits at most 200000 ms, which is 200 s. If the uninstaller is still running
                // then, reading ExitCode throws and the catch leaves the result at 1.
                process.WaitForExit(200000);
                _model.LogMessage("Process completed.");
                exitCode = process.ExitCode;
            }
            catch (Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured while uninstalling the previous version: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    _model.LogMessage(string.Format("Inner Exception message: {0}", ex.InnerException.Message));
                }
                // Only a Win32Exception changes the result; any other exception leaves 1.
                if (ex is Win32Exception)
                {
                    exitCode = (ex as Win32Exception).NativeErrorCode;
                }
                
            }
            return exitCode;
        }

        /// <summary>
        /// return the bundle id of the old perMachine version
        /// </summary>
        /// <returns></returns>
        private string getOldPerMachineBundlePrdCode()
        {
            string oldPMPrdCode = null;
            try
            {
                // Find returns the first package whose isperuser is exactly "0". When none
                // matches, the bundleId access throws and null is returned.
                oldPMPrdCode = _model.DetectedPackages.Find(x => x.isperuser.Equals("0")).bundleId;
            }
            catch (Exception ex)
            {
                
            }            
            return oldPMPrdCode;
        }

        /// <summary>
        /// return the quiet uninstall string of the prev perMachine version bundle from HKEY_USERS
        /// </summary>
        /// <returns></returns>
        private string getQuietUninstallStrFromHkeyUsers()
        {
            string quietUninstallStr = null;
            try
            {
                // With no HKEY_USERS registration found, _prevBundleRegHKeyUsers is null and the
                // resulting exception yields null, so getQuietUninstallString moves on to its next
                // source.
                using (RegistryKey reg = _prevBundleRegHKeyUsers.OpenSubKey(_oldPMBundlePrdCode))
                {
                    quietUninstallStr = (string)(reg.GetValue("QuietUninstallString"));
                }
            }
            catch (Exception ex)
            {
                
            }
            return quietUninstallStr;
        }

        /// <summary>
        /// formulate the quiet uninstall string from the content of the package cache folder for the mentioned bundle product code
        /// </summary>
        /// <param name="bundlePrdCode"></param>
        /// <returns></returns>
        private string formulateQuietUninstallStringFromPrdCode(string bundlePrdCode)
        {
            string quietUninstallStr=null;
            try
            {
                // Tries the per-machine cache %PROGRAMDATA%\Package Cache\<code> first. Otherwise
                // it tries each profile's AppData\Local\Package Cache\<code> under C:\Users,
                // stopping at the first that exists and skipping errors for single profiles.
                DirectoryInfo packageCacheDirInfo = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"), "Package Cache", bundlePrdCode));
                if(!packageCacheDirInfo.Exists)
                {
                    DirectoryInfo usersFolderInfo = new DirectoryInfo("C:\\Users");
                    var userFolders = usersFolderInfo.GetDirectories();
                    foreach(var user in userFolders)
                    {
                        try
                        {
                            if(Directory.Exists(Path.Combine(user.FullName, "AppData\\Local\\Package Cache", bundlePrdCode)))
                            {
                                packageCacheDirInfo = new DirectoryInfo(Path.Combine(user.FullName, "AppData\\Local\\Package Cache", bundlePrdCode));
                                break;
                            }
                        }
                        catch(Exception ex)
                        {
                        }
                    }
                }
                // Takes the first file whose name starts with the APPNAME Burn variable; a match
                // <dir>\App.exe gives "<dir>\App.exe" /uninstall /quiet. With no such file,
                // FirstOrDefault returns null, and the exception is logged and null is returned.
                var uninstaller = packageCacheDirInfo.GetFiles(_model.GetBurnVariable("APPNAME") + "*").FirstOrDefault().FullName;
                if (!string.IsNullOrWhiteSpace(uninstaller))
                {
                    quietUninstallStr = string.Format("\"{0}\" /uninstall /quiet", uninstaller);
                    _model.LogMessage(string.Format("QuietUninstallString: {0}", quietUninstallStr));
                }
                
            }
            catch(Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured while trying to formulate the QuietUninstallString: {0}", ex.Message));
            }
            return quietUninstallStr;
        }

        /// <summary>
        /// returns the registry key from HKEY_USERS hiveWhich has the prev perMachine bundle registration info
        /// </summary>
        /// <param name="bundlePrdCode"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        private RegistryKey _getPrevPMBndlRegFromHkeyUsers(string bundlePrdCode, string appName)
        {
            RegistryKey regKey = null;
            try
            {
                using (RegistryKey users = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Registry64))
                {
                    foreach (string user in users.GetSubKeyNames().Where(x => !(x.EndsWith("classes", StringComparison.OrdinalIgnoreCase))))
                    {
                        _model.LogMessage(string.Format("Searching in : {0}", user));
                        // Users that have an APPNAME key under this SOFTWARE path are passed over.
                        // Among the rest, the first whose hive holds the bundle's registration is
                        // chosen.
                        if(users.OpenSubKey(user + "\\SOFTWARE\\Melvemex\\" + appName) == null)
                        {
                            regKey = users.OpenSubKey(user + "\\" + RegistryHelper.RegistrationPath + "\\" + bundlePrdCode.ToLower());
                            if (regKey != null)
                            {
                                // Replaces the found key with a writable handle to its parent
                                // registration path, because UninstallPreviousBundle deletes the
                                // bundle's subtree from that parent.
                                regKey = users.OpenSubKey(user + "\\" + RegistryHelper.RegistrationPath + "\\", true);
                                _model.LogMessage(string.Format("Found in : {0}", user));
                                break;
                            }
                        }                        
                    }
                    users.Dispose();
                }
            }
            catch(Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured while getting HKEY_USERS registries: {0}", ex.Message));
                if(ex.InnerException != null)
                {
                    _model.LogMessage(string.Format("Inner Exception: {0}", ex.InnerException.Message));
                }
            }
            
            return regKey;
        }

        /// <summary>
        /// read the quiet uninstall string from the HKLM
        /// </summary>
        /// <param name="bundleProductCode"></param>
        /// <returns></returns>
        private string readLMQuietUninstallString(string bundleProductCode)
        {
            string quietUninstallStr = null;
            try
            {
                // Any exception from the registry read gives null, which getQuietUninstallString
                // treats like a missing value.
                quietUninstallStr = RegistryHelper.getRegistryKeyValue(RegistryHive.LocalMachine, RegistryHelper.RegistrationPath + "\\" + bundleProductCode, "QuietUninstallString");
            }
            catch(Exception ex)
            {                
            }
            return quietUninstallStr;
        }

        /// <summary>
        /// remove all registrations made from the HKLM by previous versions
        /// </summary>
        /// <param name="bundleProductCode"></param>        
        /// <returns></returns>
        public static List<string> removeLMBundleReg(string bundleProductCode)
        {
            List<string> log = new List<string>();
            log.Add("Removing the HKLM Bundle Registries which were added during Bundle Registration");
            try
            {
                log.Add(string.Format("Deleting the key {0}", "HKLM" + RegistryHelper.RegistrationPath));
                // The parent is opened writable so the bundle's whole subtree can be deleted. If
                // the bundle key does not exist, DeleteSubKeyTree throws ArgumentException and the
                // failure is logged instead.
                RegistryKey bundleRegistryParent = RegistryHelper.GetRegistryKey(RegistryHelper.RegistrationPath, RegistryHive.LocalMachine, true);
                bundleRegistryParent.DeleteSubKeyTree(bundleProductCode);
                bundleRegistryParent.Dispose();
                log.Add("Deletion of Bundle registries completed.");
            }
            catch(Exception ex)
            {
                log.Add(string.Format("Removing the HKLM Bundle Registries failed : {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    log.Add(string.Format("Inner exception : {0}", ex.InnerException.Message));
                }                
            }
            return log;
        }

    }
}
