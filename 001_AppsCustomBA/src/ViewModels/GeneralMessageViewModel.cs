/*
 * Fills the message screen used for downgrades, failures and finished uninstalls or repairs.
 * PopulateMessages picks the header and body from the model's downgrade flag, FinalResult and
 * Operation. On failure it also gathers the bundle log files so they can be listed and copied to
 * the clipboard.
 */
using AppsCustomBA.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Regions;
using Prism.Mvvm;
using Prism.Events;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Windows.Input;
using System.IO;

namespace AppsCustomBA.ViewModels
{
    public class GeneralMessageViewModel
    {
        public string MessageHeader { get; private set; }
        public string MessageBody { get; private set; }
        public ICommand CopyFileNamesToClipboard { get; private set; }
        public List<string> LogFiles { get; private set; }
        /// <summary>
        /// True only after a failure, and only if at least one log file was found.
        /// </summary>
        public bool bShowLogsFiles { get; private set; }
        public GenericViewModel GenericViewModel { get; private set; }

        /// <summary>
        /// ref to the bootstrapper model
        /// </summary>
        BootstrapperApplicationModel _model;

        public GeneralMessageViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            LogFiles = new List<string>();
            CopyFileNamesToClipboard = new DelegateCommand(copyToClipboard);
            PopulateMessages();
        }       

        private void copyToClipboard()
        {
            if (LogFiles != null)
            {
                // Puts one path on each line.
                Clipboard.SetText(string.Join("\r\n", LogFiles.ToArray()));
                             
            }
        }
        /// <summary>
        /// Chooses the message based on the completion status
        /// </summary>
        private void PopulateMessages()
        {
            if (_model.IsDowngradeScenario)
            {
                MessageHeader = "Downgrade has been detected";
                MessageBody = string.Format("A newer version ( {0} ) of the {1} has already been installed. Version {2} cannot be installed over this version. ", _model.InstalledVersion, _model.GetBurnVariable("APPNAME"), _model.GetBurnVariable("VERSIONAPP"));
            }
            else
            {
                // Any nonzero FinalResult counts as failure.
                if (_model.FinalResult != 0)
                {
                    bShowLogsFiles = true;
                    switch (_model.Operation.ToLower())
                    {
                        case "install":
                            {
                                // The "$" placeholder is filled differently in body and header.
                                // Example: for "install" and APPNAME "Viewer", the body becomes
                                // "The installation of Viewer has failed. ..." because the header
                                // is lowercased before the name is inserted, so the name keeps its
                                // case. The header becomes "Installation failed".
                                MessageHeader = "Installation $ failed";
                                break;
                            }
                        case "uninstall":
                            {
                                MessageHeader = "Uninstallation $ failed";
                                break;
                            }
                        case "repair":
                            {
                                MessageHeader = "Repair $ failed";
                                break;
                            }
                        case "upgrade":
                        case "update":
                            {
                                MessageHeader = "Upgrade $ failed";
                                break;
                            }
                    }
                    MessageBody = string.Format("The {0}. Please contact the Melvemex support with the following log files: ", MessageHeader.ToLower().Replace("$", string.Format("of {0} has", _model.GetBurnVariable("APPNAME"))));

                    MessageHeader = MessageHeader.Replace("$ ", string.Empty);
                    PopulateLogFiles();
                    bShowLogsFiles = bShowLogsFiles && LogFiles.Count > 0;
                }
                else
                {
                    switch (_model.Operation.ToLower())
                    {
                        // A successful install leaves the header and body unset.
                        case "install":
                            break;
                        case "uninstall":
                            {
                                MessageHeader = "Uninstallation completed";
                                MessageBody = string.Format("The application {0} and all of its components have been removed from your computer.", _model.GetBurnVariable("APPNAME"));
                                break;
                            }
                        case "repair":
                            {
                                MessageHeader = "Repair completed";
                                MessageBody = string.Format("The application {0} has been successfully repaired. If there were any missing components these have been successfully restored.", _model.GetBurnVariable("APPNAME"));
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Adds the log files to the viewmodel
        /// </summary>
        private void PopulateLogFiles()
        {
            // Lists every file in the bundle log's folder whose name starts with the log's name
            // minus its extension. Example: "C:\logs\Setup_1.log" gives the pattern "Setup_1*",
            // which matches the log itself and any file sharing that stem.
            var fi = new FileInfo(_model.GetBurnVariable("WixBundleLog"));
            foreach (var file in Directory.GetFiles(fi.DirectoryName, string.Format("{0}*", fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length))))
            {
                LogFiles.Add(file);
            }
        }

    }
}
