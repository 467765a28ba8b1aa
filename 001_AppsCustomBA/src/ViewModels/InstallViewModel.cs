/*
 * Backs the first installer page. It reads bundle state and Burn variables from the shared
 * bootstrapper model to show the install folder, size text and install scope, and lets the user
 * browse for a folder or open a link. The options page publishes the per-machine choice through
 * the event aggregator, and the handler here moves the default folder and writes the choice back
 * to the model. Starting the process first copies the folder, platform and scope choices into Burn
 * variables, then goes to the close-programs page when required, or straight to processing.
 */
using System;
using System.Linq;
using System.Windows.Input;
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace AppsCustomBA.ViewModels
{
    public class InstallViewModel : BindableBase, INavigationAware
    {
        #region fields
        
        private string _installDir;

        /// <summary>
        /// Holds the per-machine scope choice. UpdateBurnVariables reads it to decide between the
        /// all-users and per-user variable sets.
        /// </summary>
        private bool _bShieldVisibility;

        private IEventAggregator _ea;

        private BootstrapperApplicationModel _model;

        #endregion

        #region properties

        public GenericViewModel GenericViewModel { get; private set; }

        public bool bShieldVisibility
        {
            get
            {
                return _bShieldVisibility;
            }
            set
            {
                SetProperty(ref _bShieldVisibility, value);
                
            }
        }

        /// <summary>
        /// Relative folder that is joined to Program Files or roaming AppData whenever a default
        /// install directory is rebuilt.
        /// </summary>
        public string FolderNameSuffix { get; private set; }

        public String InstallSizeText { get; private set; }
                
        public String InstButtonText { get; private set; }

        public bool IsFreshInstall { get; private set; }

        public bool InstallDirTBEnabled { get; private set; }

        #endregion

        #region commands

        public ICommand BrowseFolder { get; private set; }
        
        public ICommand NavigateToUri { get; private set; }

        public ICommand ProcessInstallation { get; private set; }
        #endregion

        public String InstallDir
        {
            get { return _installDir; }
            set { SetProperty(ref _installDir, value); }
        }

        public InstallViewModel()
        {
            _ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();

            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;

            GenericViewModel = new GenericViewModel(_model);

            // Receives the flag published when options are applied; setShieldVisibilityValue
            // decides whether the folder must move.
            _ea.GetEvent<EventAggregatorInstallScopeRelay>().Subscribe(setShieldVisibilityValue);

            IsFreshInstall = !(_model.IsAppAlreadyInstalled);

            // Browsing is allowed only on a fresh install, because canBrowse returns false once
            // the app is installed.
            BrowseFolder = new Prism.Commands.DelegateCommand(brwFolder, canBrowse);

            NavigateToUri = new Prism.Commands.DelegateCommand<Object>(execNavigateToUri);
            
            ProcessInstallation = new Prism.Commands.DelegateCommand(processInstallation);

            bShieldVisibility = _model.IsInstallPerMachine;

            // The starting folder comes from the Burn variable, and it is replaced below when the
            // app is already installed.
            InstallDir = _model.GetBurnVariable("INSTALLDIRAPP");

            InstButtonText = _model.Operation;
            
            FolderNameSuffix =@"Melvemex"+@"\" + _model.GetBurnVariable("APPNAME");

            // MsiInstallSize is in bytes and is turned into megabytes before the sentence is
            // built.
            InstallSizeText = determineInstallSizeText(getInstallationsizeString(_model.MsiInstallSize));

            InstallDirTBEnabled = !(_model.IsAppAlreadyInstalled);

            if (_model.IsAppAlreadyInstalled)
            {
                #region try to determine the install dir

                // When no installed location is recorded, it is rebuilt from the current scope:
                // per-machine uses the 64-bit Program Files variable, and per-user uses roaming
                // AppData, each joined with FolderNameSuffix.
                if (String.IsNullOrWhiteSpace(_model.InstalledLocation))
                {
                    _model.LogMessage("App is installed but install directory is empty. Trying to determine it based on whether app was installed as PerUser or PerMachine");

                    if (_model.IsInstallPerMachine)
                    {
                        InstallDir = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables(@"%ProgramW6432%"), FolderNameSuffix);
                    }
                    else
                    {
                        InstallDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), FolderNameSuffix);
                    }

                    _model.LogMessage(String.Format("Determined install directory is {0}",InstallDir));
                }
                else
                {
                    InstallDir = _model.InstalledLocation;
                }

                
                #endregion
            }
        }

        private String determineInstallSizeText(String strInstallSize)
        {
            // The placeholders $, # and % are replaced below. With an install and "50", the text
            // reads "Installation will install approx. 50 MB to:".
            String strInstallSizeText = String.Format("$ation will # approx. {0} MB %:", strInstallSize);
            
            // Only uninstall gets its own wording. It inserts Operation as given, lower-cases it
            // for #, and uses "from"; every other operation reads as an install.
            if (_model.Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
            {
                strInstallSizeText = strInstallSizeText.Replace("$", _model.Operation).Replace("#", _model.Operation.ToLower()).Replace("%", "from");
            }
            else
            {
                strInstallSizeText = strInstallSizeText.Replace("$", "Install").Replace("#", "install").Replace("%", "to");
            }

            return strInstallSizeText;
        }
                
        private void eventAggNav(String regionName)
        {
            GenericViewModel.NavigateToRegion(regionName);
        }
                
        private void processInstallation()
        {
            // The Burn variables have to be written before navigating, because ProcessingViewModel
            // starts the operation as soon as it is constructed.
            UpdateBurnVariables();

            if (GenericViewModel.NavigationToCloseProgsRegionRequired())
            {
                GenericViewModel.NavigateToRegion("CloseProgramsView");                
            }
            else
            {
                GenericViewModel.NavigateToRegion("ProcessingView");
            }
        }

        private void setShieldVisibilityValue(bool obj)
        {
            // The folder moves only when the scope actually changes, so a folder the user browsed
            // to survives reapplying the same scope.
            if (_model.IsInstallPerMachine != obj)
            {
                #region set folder path if required
                                
                if(obj)
                {
                    InstallDir = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables(@"%ProgramW6432%"), FolderNameSuffix);
                }
                else
                {
                    InstallDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), FolderNameSuffix);
                }
                #endregion
            }

            // Keeps the model and the bound property in step, so that later reads of
            // IsInstallPerMachine and UpdateBurnVariables agree.
            _model.IsInstallPerMachine=bShieldVisibility = obj;

        }
        
        private String getInstallationsizeString(long installSize)
        {
            // Divides by 1,048,576 and rounds to two decimals; for example, 3670016 gives "3.5"
            // and 52428800 gives "50".
            return Math.Round((installSize / (1024.0 * 1024.0)), 2).ToString();
        }
                        
        private bool canBrowse()
        {
            return !_model.IsAppAlreadyInstalled;
        }
        
        private void execNavigateToUri(object uri)
        {
            // The shell opens the string with its default handler, and a null uri throws on
            // ToString.
            System.Diagnostics.Process.Start(uri.ToString());
        }

        private void brwFolder()
        {
            var folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            folderDlg.ShowNewFolderButton = false;
            folderDlg.Description = "Choose folder...";

            // The dialog is modal; any result other than OK, such as Cancel, leaves InstallDir
            // unchanged.
            var fldrResult = folderDlg.ShowDialog();

            if (fldrResult == System.Windows.Forms.DialogResult.OK)
            {
                InstallDir = folderDlg.SelectedPath;
            }

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
                        
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance when navigating back to InstallView, which
        /// keeps the edited folder and the event subscription.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }

        private void UpdateBurnVariables()
        {
            _model.LogMessage("Updating burn variables..");

            _model.SetBurnVariable("INSTALLDIRAPP", InstallDir);
            // Platform choices are passed to the engine as "1" or "0", and the operation is passed
            // in upper case.
            _model.SetBurnVariable("INSTALLADDINFORREVIT", _model.IsRevitSelected ? "1" : "0");
            _model.SetBurnVariable("INSTALLPLUGINFORACAD", _model.IsAutocadSelected ? "1" : "0");

            _model.SetBurnVariable("BUNDLEOPERATION", _model.Operation.ToUpper());

            // Per-machine sets PERUSER 0, ALLUSERS 1 and a single-space MSIINSTALLPERUSER.
            // Per-user sets PERUSER 1, ALLUSERS 2 and MSIINSTALLPERUSER 1, which Windows Installer
            // treats as a per-user install.
            if (bShieldVisibility)
            {
                _model.SetBurnVariable("PERUSER", "0");
                _model.SetBurnVariable("ALLUSERS", "1");
                _model.SetBurnVariable("MSIINSTALLPERUSER", " ");
            }
            else
            {
                _model.SetBurnVariable("PERUSER", "1");
                _model.SetBurnVariable("ALLUSERS", "2");
                _model.SetBurnVariable("MSIINSTALLPERUSER", "1");
            }

            // Values are read back from the engine, so the log shows what Burn actually holds
            // rather than what was requested.
            _model.LogMessage(String.Format("INSTALLDIRAPP set to {0}", _model.GetBurnVariable("INSTALLDIRAPP")));
            _model.LogMessage(String.Format("PERUSER set to {0}", _model.GetBurnVariable("PERUSER")));
            _model.LogMessage(String.Format("ALLUSERS set to {0}", _model.GetBurnVariable("ALLUSERS")));
            _model.LogMessage(String.Format("MSIINSTALLPERUSER set to {0}", _model.GetBurnVariable("MSIINSTALLPERUSER")));

            _model.LogMessage("Determining the CERTINSTALLEDATMACHINELEVEL variable");
            _model.CheckIfCertificateIsInstalledPerMachine();

        }

    }
    
}
