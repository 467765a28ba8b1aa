/*
 * Builds the text for the interrupted-setup screen in its constructor. The body depends on the
 * model's iStatusPreviousUninstall value.
 */
using AppsCustomBA.Models;
using Prism.Regions;
using System;

namespace AppsCustomBA.ViewModels
{
    public class ProcessAbortedViewModel
    {
        public GenericViewModel GenericViewModel { get; private set; }
        public BootstrapperApplicationModel _model { get; private set; }
        
        public string ProcessAbortedLB { get; private set; }
        public string ProcessAbortedTBL { get; private set; }

        public ProcessAbortedViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            ProcessAbortedLB = "Setup was interrupted";
            // Only the value 1223 selects the text saying the previous version is still installed.
            // Every other value says the system was not modified.
            if (_model.iStatusPreviousUninstall == 1223)
            {
                ProcessAbortedTBL = String.Format("The {0} setup was interrupted. Your system has been modified. However, the previous version({1}) is not uninstalled. Please remove it manually from the Control Panel.", _model.GetBurnVariable("APPNAME"), _model.InstalledVersion);
            }
            else
            {
                ProcessAbortedTBL = String.Format("The {0} setup was interrupted. Your system has not been modified. To {1} this app again at a later time, please run the setup again.", _model.GetBurnVariable("APPNAME"), _model.Operation.ToLower());
            }
        }

    }
}
