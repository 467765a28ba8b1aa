/*
 * Drives the main installer window. At construction it reads the app and ribbon names from Burn
 * variables and builds the shared GenericViewModel. It then registers the first view in the
 * "AppsRegions" region: the message view for a downgrade, the install view otherwise. The window's
 * code-behind runs its two commands, one to drag the window and one when the window closes. On
 * close, an apply still in progress is marked cancelled, then the dispatcher loop ends.
 */
using AppsCustomBA.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Windows;
using System.Windows.Input;

namespace AppsCustomBA.ViewModels
{
    /// <summary>
    /// Inherits from the BindableBase class in Prism framework.
    /// Load the InstallView when the window opens
    /// Houses the commands for the click events on the window
    /// </summary>
    public class BaseViewModel : BindableBase
    {
        public GenericViewModel GenericViewModel { get; private set; }
        private readonly IRegionManager _regionManager;
        public string AppName { get; private set; }
        public string RibbonName { get; private set; }
        public ICommand OnWindowClosed { get; private set; }
        public ICommand OnMouseLeftButtonDown { get; private set; }

        /// <summary>
        /// ref to the bootstrapper model
        /// </summary>
        BootstrapperApplicationModel _model;

        public BaseViewModel(IRegionManager regMan, IEventAggregator eg)
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            RibbonName = _model.GetBurnVariable("RIBBONNAME").ToString().ToLower();
            string fullAppName = _model.GetBurnVariable("APPNAME");
            AppName = fullAppName; 
            // The ribbon prefix is cut only when the name starts with it (case ignored) and, with
            // spaces removed, is not the one excluded literal. Example: APPNAME "Tools Viewer" and
            // RIBBONNAME "Tools" give the ribbon "tools", so Remove(0, 5) leaves " Viewer", and
            // TrimStart with an empty array strips the whitespace to give "Viewer".
            if (!(fullAppName.Replace(" ", string.Empty).Equals("alvinixbrowser", StringComparison.OrdinalIgnoreCase)) && fullAppName.StartsWith(RibbonName,StringComparison.OrdinalIgnoreCase))
            {               
                AppName =  fullAppName.Remove(0, RibbonName.Length).TrimStart(new char[] { });
            } 
            _regionManager = regMan;
            GenericViewModel = new GenericViewModel(_model);
            OnMouseLeftButtonDown = new DelegateCommand(dragWindow);
            OnWindowClosed = new DelegateCommand(closeWindow);
            // Only this first view is registered here; later screens are reached through
            // GenericViewModel.NavigateToRegion on the same region name.
            if (!_model.IsDowngradeScenario)
            {               
                _model.LogMessage("General Scenario Detected..");
                _regionManager.RegisterViewWithRegion("AppsRegions", typeof(Views.InstallView));
            }           
            else
            {
                _model.LogMessage("Downgrade Scenario Detected..");
                _regionManager.RegisterViewWithRegion("AppsRegions", typeof(Views.GeneralMessageView));
            }           
        }        

        private void dragWindow()
        {
            PrismBootstrapper.StartWindow.DragMove();
        }

        private void closeWindow()
        {
            // Only a state of Applying is switched to Cancelled; any other state is left untouched
            // before shutdown.
            if (_model.State == InstallState.Applying)
            {
                _model.State = InstallState.Cancelled;
            }
            AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
        }
    }
}
