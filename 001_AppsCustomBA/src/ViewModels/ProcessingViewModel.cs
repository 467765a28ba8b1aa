/*
 * Drives the progress page while the Burn engine applies the bundle. The constructor attaches
 * handlers to the engine's apply and execute events, then starts the operation through
 * GenericViewModel. Progress and status text follow the engine callbacks. A cancel is recorded as
 * Cancelled in the shared model's State, and later callbacks answer it with Result.Cancel. When
 * applying completes, the final status, the elevation state and the result of removing the
 * previous version decide which page comes next, and that navigation is marshalled onto the UI
 * dispatcher.
 */
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Windows;
using System.Windows.Input;

namespace AppsCustomBA.ViewModels
{
    public class ProcessingViewModel : BindableBase,IRegionMemberLifetime
    {
        #region fields
        
        private BootstrapperApplicationModel _model;

        private IEventAggregator _ea;
        
        /// <summary>
        /// Holds a value from 0 to 100 that is copied from the engine's overall percentage.
        /// </summary>
        private int _progressValue;

        private bool _isCancelEnabled;

        private String _processStatus;

        #endregion

        #region properties

        public GenericViewModel GenericViewModel { get; private set; }

        #endregion

        #region commands

        public ICommand CancelProcessing { get; private set; }

        #endregion

        public int ProgressValue
        {
            get { return _progressValue; }
            set { SetProperty(ref _progressValue, value); }
        }

        public string ProcessStatus
        {
            get { return _processStatus; }
            set { SetProperty(ref _processStatus, value); }
        }
        
        public bool IsCancelEnabled
        {
            get { return _isCancelEnabled; }
            set { SetProperty(ref _isCancelEnabled, value); }
        }

        public bool KeepAlive
        {
            // Returning false makes Prism drop this view from the region after navigating away, so
            // a later visit constructs a new instance, which attaches handlers and starts
            // processing again.
            get { return false; }
        }

        public ProcessingViewModel()
        {
             _model = AppsBootstrapperApplication.BootstrapperApplicationModel;

            _ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();

            // Handlers are attached before ProcessOperation so that no early engine callback is
            // missed.
            InitializeEvents();

            ProgressValue = 0;
                        
            GenericViewModel = new GenericViewModel(_model);

            CancelProcessing = new Prism.Commands.DelegateCommand<String>(cancelProcessing, canCancel);
                        
            IsCancelEnabled =true;

            GenericViewModel.ProcessOperation();
        }

        private bool canCancel(String obj)
        {
            // Cancel stays available until a cancel has been recorded in the shared state.
            return !(_model.State == InstallState.Cancelled);
        }

        /// <summary>
        /// The command parameter names the page to show next. Setting State to Cancelled is what
        /// reaches the engine, because the next ApplyBegin or ExecuteProgress answers with
        /// Result.Cancel.
        /// </summary>
        private void cancelProcessing(String navigateToRegion)
        {
            ProcessStatus = "Cancel processing...";
            _model.State = InstallState.Cancelled;
            IsCancelEnabled = false;
            GenericViewModel.NavigateToRegion(navigateToRegion);
        }
        
        private void InitializeEvents()
        {
            
            _model.AppsBootstrapperApplication.ExecutePackageComplete += new EventHandler<Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ExecutePackageCompleteEventArgs>(ExecutePackageComplete);

            _model.AppsBootstrapperApplication.ExecuteProgress += new EventHandler<Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ExecuteProgressEventArgs>(ExecuteProgress);

            _model.AppsBootstrapperApplication.ApplyComplete += new EventHandler<Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ApplyCompleteEventArgs>(ApplyComplete);

            _model.AppsBootstrapperApplication.ApplyBegin += new EventHandler<ApplyBeginEventArgs>(ApplyBegin);          
        }

        void ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            // A cancel recorded before applying starts is kept rather than being overwritten with
            // Applying.
            if (_model.State != InstallState.Cancelled) _model.State = InstallState.Applying;
            
            // Status text follows the lower-cased operation, and an unknown operation leaves it
            // unchanged.
            switch (_model.Operation.ToLower())
            {
                case "install":
                    ProcessStatus = "Installing";
                    break;
                case "update":
                    ProcessStatus = "Updating";
                    break;
                case "uninstall":
                    ProcessStatus = "Uninstalling";
                    break;
                case "repair":
                    ProcessStatus = "Repairing";
                    break;
                default:
                    break;
            }

            if (_model.State == InstallState.Cancelled)
            {
                e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Cancel;
            }
        }

        void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            // Locks on the instance so that completion handling cannot run twice at once.
            lock(this)
            {
                // While this event seems unnecessary, it aids in debugging and trouble shooting.
                // The values of Status can be useful in determining what situation the user experienced.
                _model.FinalResult = e.Status;

                _model.LogMessage(String.Format("Final Result : {0}",e.Status));

                #region if cancel was requested, no need to check anything else

                if (_model.State == InstallState.Cancelled)
                {
                    // A cancelled run only answers Cancel and navigates nowhere here, because
                    // cancelProcessing has already changed the page.
                    _model.LogMessage("Setting Result to Cancel");
                    e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Cancel;
                    return;
                }

                #endregion

                
                _model.LogMessage("Processing was not cancelled");

                
                _model.LogMessage("Checking if the Elevation prompt was cancelled");

                #region check for cancel
                // The run is treated as aborted when a per-machine run lacks elevation
                // (WixBundleElevated is not "1") or when the exit code stored by
                // ExecutePackageComplete is 1223.
                if ((_model.IsInstallPerMachine && _model.GetBurnVariable("WixBundleElevated") != "1") || _model.iStatusPreviousUninstall==1223)
                {
                    _model.LogMessage("Elevation prompt was cancelled..Aborting the installation");                    
                    // Navigation is sent to the UI dispatcher, and Invoke blocks this handler
                    // until it has finished.
                    AppsBootstrapperApplication.Dispatcher.Invoke(()=>
                                                {
                                                    GenericViewModel.NavigateToRegion("ProcessAbortedView");
                                                    return;
                                                });

                }
                #endregion
                else if (_model.FinalResult != 0)
                {
                    // Any other non-zero final status goes to the general message page.
                    _model.LogMessage("Elevation prompt was not cancelled");
                    
                    AppsBootstrapperApplication.Dispatcher.Invoke(()=> 
                                                {
                                                    GenericViewModel.NavigateToRegion("GeneralMessageView");
                                                    return;
                                                });
                }
                else
                {
                    // On success, progress is forced to 100 and cancel is disabled. Install and
                    // update then end on CompletedView, uninstall and repair on
                    // GeneralMessageView.
                    ProgressValue = 100;
                    IsCancelEnabled = false;

                    switch (_model.Operation.ToLower())
                    {
                        case "install":
                            ProcessStatus = "Installed...";
                            
                            AppsBootstrapperApplication.Dispatcher.Invoke(()=> 
                                                        {
                                                            GenericViewModel.NavigateToRegion("CompletedView");
                                                            return;
                                                        });

                            break;
                        case "update":
                            ProcessStatus = "Updated...";
                           
                            AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                                                        {
                                                            GenericViewModel.NavigateToRegion("CompletedView");
                                                            return;
                                                        });

                            break;
                        case "uninstall":
                            ProcessStatus = "Uninstalled...";
                            
                            AppsBootstrapperApplication.Dispatcher.Invoke(()=> 
                                                        {
                                                            GenericViewModel.NavigateToRegion("GeneralMessageView");
                                                            return;
                                                        });

                            break;
                        case "repair":
                            ProcessStatus = "Repaired...";
                                                       
                            AppsBootstrapperApplication.Dispatcher.Invoke(()=> 
                                                        {
                                                            GenericViewModel.NavigateToRegion("GeneralMessageView");
                                                        });

                            break;
                        default:
                            break;
                    }

                }
            }
        }

        void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            _model.ApplyAction();
        }

        void TrackProgress(object sender, ProgressEventArgs e)
        {

        }

        void ExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            // Returning Cancel here is how a recorded cancel stops a package while it is
            // executing.
            ProgressValue = e.OverallPercentage;

            if (_model.State == InstallState.Cancelled)
            {
                e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Cancel;
            }
        }

        void PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            // If the package is either already installed or absent then do not attempt
            // to uninstall or install it.
            // Here we are disabling installation/uninstallation of NetFx452Web.. since it is already present
            // on the machine
            if (e.PackageId.Equals("NetFx452Web", StringComparison.OrdinalIgnoreCase))
            {
                e.State = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RequestState.None;
            }
        }

        void ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            
            // The previous bundle is removed only after APPMSI finishes with status 0 during an
            // update; other packages, failures and operations pass through untouched.
            if(e.PackageId.Equals("APPMSI",StringComparison.OrdinalIgnoreCase) && e.Status==0 && _model.Operation.Equals("update",StringComparison.OrdinalIgnoreCase))
            {
                #region attempt to uninstall previous version
                _model.LogMessage("MSI package APPMSI sucessfully processed.. Attempting to remove the previous version..");

                // Cancel is switched off before the old version is removed.
                IsCancelEnabled = false;

                //uninstall previous bundle
                _model.LogMessage("Attempting to uninstall previous version...");

                // The exit code is kept in the model, where ApplyComplete checks it for 1223 to
                // decide whether the run was aborted.
                _model.iStatusPreviousUninstall = new InstallerUnregistrationHelper(_model).UninstallPreviousBundle();

                _model.LogMessage(String.Format("Previous version uninstallation status(exitcode): {0}",_model.iStatusPreviousUninstall.ToString()));
                #endregion
            }
        }

    }
}
