/*
 * Backs the screen that asks the user to close running host programs. The prompt is built from
 * GenericViewModel.GetRunningProcesses when the screen is created. The continue command checks
 * again, and either refreshes the prompt or moves on to the region named by the command parameter.
 */
using AppsCustomBA.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System.Windows.Input;

namespace AppsCustomBA.ViewModels
{
    public class CloseProgramsViewModel : BindableBase
    {
        public GenericViewModel GenericViewModel { get; private set; }
        public ICommand ContinueProcessing { get; private set; }
        private string _textClosePrograms;

        public string TextClosePrograms
        {
            get { return _textClosePrograms; }
            set { SetProperty(ref _textClosePrograms, value); }
        }
        /// <summary>
        /// ref to the bootstrapper model
        /// </summary>
        BootstrapperApplicationModel _model;

        public CloseProgramsViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            ContinueProcessing = new DelegateCommand<string>(continueProcessing);
            // If no required program is running, GetRunningProcesses returns an empty string and
            // the name slot in this prompt stays blank.
            TextClosePrograms = string.Format("Please close {0} to continue", GenericViewModel.GetRunningProcesses());
        }


        /// <summary>
        /// The parameter is the view to open once no blocking process remains. It is passed
        /// straight to NavigateToRegion.
        /// </summary>
        private void continueProcessing(string navToOnSuccessfullValidation)
        {
            if (GenericViewModel.NavigationToCloseProgsRegionRequired())
            {
                _model.LogMessage("Running processes detected..");
                // SetProperty raises a change notification, so the bound prompt updates in place
                // while the user stays on this screen.
                TextClosePrograms = string.Format("Please close {0} to continue", GenericViewModel.GetRunningProcesses());
            }
            else
            {
                _model.LogMessage("No running Revit or Autocad processes detected");
                this.GenericViewModel.NavigateToRegion(navToOnSuccessfullValidation);
            }
        }
    }
}
