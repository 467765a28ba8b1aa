/*
 * Backs the options page where the user picks the install scope and the Revit or AutoCAD
 * platforms. Initial values come from the shared bootstrapper model, and editing is locked once
 * the app is installed. Apply pushes the controls' states into their bindings with UpdateSource,
 * copies the platform choices into the model, and publishes the scope to InstallViewModel. Cancel
 * refreshes the controls from their bound properties with UpdateTarget. Both commands expect the
 * view itself as the parameter and then return to InstallView.
 */
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using AppsCustomBA.Views;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Windows.Input;

namespace AppsCustomBA.ViewModels
{
    public class MoreOptionsViewModel : BindableBase, INavigationAware
    {
        #region fields

        private bool _revitEnabled;
        
        private bool _autocadenabled;

        private String _perUserText = String.Empty;

        private bool _installforRevit;

        private bool _installforAutocad;

        private bool _revitVisible;

        private bool _autocadVisible;

        private bool _isApplyAllowed;

        private IEventAggregator _ea;

        private BootstrapperApplicationModel _model;

        #endregion

        #region properties

        public GenericViewModel GenericViewModel { get; private set; }

        /// <summary>
        /// This is the scope value published to InstallViewModel when changes are applied.
        /// </summary>
        public bool IsPerMachine { get; set; }

        /// <summary>
        /// Scope radio buttons can be changed only on a fresh install.
        /// </summary>
        public bool IsRBGEnabled { get; private set; }

        public bool IsPlatFrmSelEnabled { get; private set; }

        public String PerUserText
        {
            get
            {
                return _perUserText;
            }

            private set
            {
                SetProperty(ref _perUserText, value);
            }
        }

        public String InstallScopeLBHeader { get; private set; }

        public String InstallPlatformsLBHeader { get; private set; }
        
        public Boolean RevitEnabled
        {
            get { return _revitEnabled; }
            private set { SetProperty(ref _revitEnabled, value);}
        }

        public Boolean AutocadEnabled
        {
            get { return _autocadenabled; }
            private set { SetProperty(ref _autocadenabled, value); }
        }

        public bool InstallforRevit
        {
            get
            {
                return _installforRevit;
            }
            set
            {
                SetProperty(ref _installforRevit, value);
            }
        }

        public bool InstallforAutocad
        {
            get
            {
                return _installforAutocad;
            }
            set
            {
                SetProperty(ref _installforAutocad, value);
            }
        }

        public bool RevitVisible
        {
            get
            {
                return _revitVisible;
            }
            
            private set
            {
                SetProperty(ref _revitVisible, value);
            }
        }

        public bool AutocadVisible
        {
            get
            {
                return _autocadVisible;
            }
            private set
            {
                SetProperty(ref _autocadVisible, value);
            }
        }

        public bool IsApplyAllowed
        {
            get
            {
                return _isApplyAllowed;
            }
            set
            {
                SetProperty(ref _isApplyAllowed, value);
            }
        }

        #endregion

        #region commands

        public ICommand ApplyOptionsCommand { get; private set; }
        public ICommand CancelOptionsCommand { get; private set; }
        #endregion

        public MoreOptionsViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;

            _ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();

            GenericViewModel = new GenericViewModel(_model);

            // Apply is disabled once the app is already installed, while Cancel always works.
            ApplyOptionsCommand = new Prism.Commands.DelegateCommand<Object>(applyChanges,canApplyChanges);

            CancelOptionsCommand = new Prism.Commands.DelegateCommand<Object>(cancelChanges);
            
            InstallScopeLBHeader = determineInstScopeHeader();

            InstallPlatformsLBHeader = determineInstPlatHeader();

            IsPerMachine = _model.IsInstallPerMachine;
                        
            IsRBGEnabled = !_model.IsAppAlreadyInstalled;

            // Shows the logon user name from Burn in upper case inside the per-user option label.
            PerUserText = String.Format("Just for me ({0})",_model.GetBurnVariable("LogonUser").ToUpper());

            AutocadEnabled = _model.IncludeAutocad;

            InstallforAutocad = (_model.IsAutocadSelected);

            RevitEnabled = _model.IncludeRevit;

            InstallforRevit = (_model.IsRevitSelected);

            // Platforms can be edited only on a fresh install, and only when the bundle includes
            // both platforms or neither; with exactly one included, the choice stays fixed.
            IsPlatFrmSelEnabled = !_model.IsAppAlreadyInstalled && (_model.IncludeAutocad == _model.IncludeRevit);
        }

        private String determineInstScopeHeader()
        {
            String instScopeStr = String.Empty;
                        
            // Only uninstall changes the wording, and every other operation reads as Install.
            if (_model.Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
            {
                instScopeStr = "Uninstall for these users";
                
            }
            else
            {
                instScopeStr = "Install for these users";
            }

            return instScopeStr;
        }

        private String determineInstPlatHeader()
        {
            String instPlatStr = String.Empty;

            if (_model.Operation.Equals("uninstall", StringComparison.OrdinalIgnoreCase))
            {
                instPlatStr = "Uninstall for these platforms";
            }
            else
            {
                instPlatStr = "Install for these platforms";
            }

            return instPlatStr;
        }
        
        private void cancelChanges(object obj)
        {
            _model.LogMessage("More Options View: Reverting changes..");

            // The command parameter must be the MoreOptionsView; any other object makes the cast
            // throw.
            var view= (MoreOptionsView)obj;
            
            // UpdateTarget reloads each control from its bound property, which discards any clicks
            // that were not applied before leaving the page.
            view.RB_PerMachine.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateTarget();

            view.RB_PerUser.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateTarget();

            view.CB_PlatformAcad.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateTarget();

            view.CB_PlatformRevit.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateTarget();

            _model.LogMessage("More Options View: Navigating to InstallView");
            GenericViewModel.NavigateToRegion("InstallView");
        }

        private bool canApplyChanges(object arg)
        {
            return !(_model.IsAppAlreadyInstalled);
        }

        private void applyChanges(object obj)
        {
            _model.LogMessage("More Options View: Applying changes..");

            var view = (MoreOptionsView)obj;

            // UpdateSource writes each control's current state into its bound property before the
            // checkbox values are read below.
            view.RB_PerMachine.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateSource();

            view.RB_PerUser.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateSource();

            view.CB_PlatformAcad.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateSource();

            view.CB_PlatformRevit.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateSource();
            
            // IsChecked is nullable, so each checkbox must be checked or unchecked, not
            // indeterminate, for the cast to succeed.
            _model.IsRevitSelected = (bool)view.CB_PlatformRevit.IsChecked;
                        
            _model.IsAutocadSelected = (bool)view.CB_PlatformAcad.IsChecked;

            // InstallViewModel's subscriber receives this flag, moves the default folder if the
            // scope changed, and stores the flag in the model.
            _ea.GetEvent<EventAggregatorInstallScopeRelay>().Publish(IsPerMachine);

            _model.LogMessage("More Options View: Navigating to InstallView");
            GenericViewModel.NavigateToRegion("InstallView");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance whenever the options page is shown again.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
