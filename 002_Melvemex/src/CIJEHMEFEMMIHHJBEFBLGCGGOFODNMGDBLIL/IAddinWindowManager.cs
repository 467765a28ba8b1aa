using System.Collections.Generic;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's window manager (implemented by AddInWindowManager), resolved from the service locator
    /// under key 1718. Only the dialog the settings refresher opens is declared here.
    /// </summary>
    public interface IAddinWindowManager
    {
        /// <summary>Shows the settings dialog modally over the given localizations and returns its view model.</summary>
        SettingsViewModel SettingsView(IList<DTOLocalizationTranslation> language);

        /// <summary>Shows the main form modally (DialogBase) and returns its view model; DialogResult tells whether it was confirmed.</summary>
        MainFormViewModel ApplicationView();

        /// <summary>Shows the schedules dialog modally (main form) for the trial flag and the usable manufacturers.</summary>
        SchedulesViewModel SchedulesView(bool newAvailable, List<string> validSchedules);

        /// <summary>Shows the tags dialog modally (main form) and returns its view model.</summary>
        TagsViewModel TagsView();

        /// <summary>Closes the content browser window if it is open (the browser view model's closing command).</summary>
        /// <summary>Closes the modal windows (the main form), as the placer does before a bendable product is placed.</summary>
        void CloseModals();

        void CloseApplicationView();

        /// <summary>Shows the content browser window (modeless, on its own thread), or brings the open one to the front.</summary>
        void ShowContentBrowser();

        /// <summary>Closes the modal dialogs that are open (the startup does so when the update status changes).</summary>
        void CloseOpenDialogs();

        /// <summary>Closes the content browser window if it is open (the startup does so when the update status changes).</summary>
        void CloseContentBrowser();

        /// <summary>Shows the node solver's solution window modally for one node and returns its view model (SelectedSolution is the choice).</summary>
        NodeSolverViewModels.SolutionSelectionViewModel EvalView(Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution dtoBorderState);
    }
}
