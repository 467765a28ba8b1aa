/*
 * Holds the logic that the other view models share. Each one creates its own instance over the
 * same bootstrapper model. It provides navigation within the "AppsRegions" region, window minimize
 * and cancel, and checks for running host processes. It also maps the Operation string to a Burn
 * launch action and builds a platform name for display. Cancel only closes the start window;
 * BaseView's Closed handler then runs BaseViewModel's close command, which ends the run.
 */
using AppsCustomBA.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace AppsCustomBA.ViewModels
{
    /// <summary>
    /// Contains navigationCommand which is used in most views
    /// </summary>
    public class GenericViewModel : BindableBase
    {      
        public ICommand NavigationCommand { get; private set; }
        public ICommand MinimizeCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        /// <summary>
        /// ref to the bootstrapper model
        /// </summary>
        BootstrapperApplicationModel _model;

        public GenericViewModel(BootstrapperApplicationModel model) 
        {
            _model = model;
            NavigationCommand = new DelegateCommand<string>(NavigateToRegion);
            CancelCommand = new DelegateCommand(cancelInstaller);
            MinimizeCommand = new DelegateCommand(minimizeWindow);
        }
        private void minimizeWindow()
        {
            PrismBootstrapper.StartWindow.WindowState = WindowState.Minimized;
        }

        private void cancelInstaller()
        {
            _model.LogMessage("Closing the Installer Window");
            PrismBootstrapper.StartWindow.Close();
        }

        /// <summary>
        /// Reports a program only if it is both included and running. Returns an empty string when
        /// neither applies.
        /// </summary>
        public string GetRunningProcesses()
        {
            bool isAcadReqAndIsRunning = (_model.IncludeAutocad && checkIfProcessRunning("acad"));
            bool isRevitReqAndIsRunning = (_model.IncludeRevit && checkIfProcessRunning("revit"));

            if (isAcadReqAndIsRunning && isRevitReqAndIsRunning)
            {
                return "Revit and Autocad";
            }
            else if (isAcadReqAndIsRunning)
            {
                return "Autocad";
            }
            else if (isRevitReqAndIsRunning)
            {
                return "Revit";
            }
            return string.Empty;
        }

        public void NavigateToRegion(string navigationDestination)
        {
            // The region manager is resolved from the service locator on every call, not stored,
            // so this works from any instance.
            var regionManager = CommonServiceLocator.ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RequestNavigate("AppsRegions", navigationDestination);
        }      

        /// <summary>
        /// True only when an included program is running, closing programs is required, and the
        /// operation is not "install" (case ignored). Example: "repair" with Revit included and
        /// running and closing required gives true; the same with "install" gives false.
        /// </summary>
        public bool NavigationToCloseProgsRegionRequired()
        {
            bool isAcadReqAndIsRunning = (_model.IncludeAutocad && checkIfProcessRunning("acad"));
            _model.LogMessage(string.Format("IsAcadRunning {0}", isAcadReqAndIsRunning));

            bool isRevitReqAndIsRunning = (_model.IncludeRevit && checkIfProcessRunning("revit"));
            _model.LogMessage(string.Format("isRevitReqAndIsRunning {0}", isRevitReqAndIsRunning));

            _model.LogMessage(string.Format("_model.IsCloseApplicationsRequired {0}", _model.IsCloseApplicationsRequired));
            _model.LogMessage(string.Format("_model.Operation {0}", _model.Operation));

            return (isAcadReqAndIsRunning || isRevitReqAndIsRunning) && ((_model.IsCloseApplicationsRequired && (!_model.Operation.Equals("install", StringComparison.OrdinalIgnoreCase))));
        }

        public void ProcessOperation()
        {
            _model.LogMessage(string.Format("Planning Operation {0}", _model.Operation));
            // "install" and "update" both plan Install. Any unrecognized operation plans Unknown.
            switch (_model.Operation.ToLower())
            {
                case "install":
                case "update":
                    _model.PlanAction(LaunchAction.Install);
                    break;
                case "repair":
                    _model.PlanAction(LaunchAction.Repair);
                    break;
                case "uninstall":
                    _model.PlanAction(LaunchAction.Uninstall);
                    break;
                default:
                    _model.PlanAction(LaunchAction.Unknown);
                    break;
            }
        }

        /// <summary>
        /// Uses the IsRevitSelected and IsAutocadSelected flags, not the Include flags used by the
        /// process checks. When both are selected it joins the names with "or", for the hint text
        /// on the completed screen.
        /// </summary>
        public string getPlatformsSelected()
        {
            if (_model.IsRevitSelected && _model.IsAutocadSelected)
            {
                return "Revit or Autocad";
            }
            else if (_model.IsAutocadSelected)
            {
                return "Autocad";
            }
            else if (_model.IsRevitSelected)
            {
                return "Revit";
            }
            return string.Empty;
        }

        private bool checkIfProcessRunning(string processname)
        {
            bool isRunning = false;
            try
            {
                // Matches by process name without the ".exe" extension. Any exception is swallowed
                // and treated as not running.
                isRunning = Process.GetProcessesByName(processname).Count() > 0;
            }
            catch
            {
                //ignore
            }
            return isRunning;
        }
    }
}
