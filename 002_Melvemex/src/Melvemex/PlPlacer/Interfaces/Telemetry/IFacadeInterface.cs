/*
 * Declares the facade through which callers obtain view models and solution or node solver
 * elements, plus the lifecycle calls Initialize, Refresh, Reset and Close. It extends the
 * IDTODefinable marker, so implementations can also be handled as that type.
 */
using System.Collections.Generic;
using Melvemex.PlPlacer.Interfaces.DataHandling;
using Melvemex.PlPlacer.Interfaces.Definitions;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.PlPlacer.Interfaces.Telemetry
{
    public interface IFacadeInterface : IDTODefinable
    {
        void Initialize();

        /*=============================================================*/
        #region Properties
        /*=============================================================*/

        Melvemex.UIPlPlacer.Client.UL.ViewModels.MainFormViewModel GetMainFormViewModel();

        #endregion

        /*=============================================================*/
        #region Methods
        /*=============================================================*/

        SolutionElement GetSolutionElement
            (Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution solution);

        /// <summary>
        /// Unlike GetSolutionElement, this takes no solution argument.
        /// </summary>
        NodeSolverElement GetNodeSolverElement();

        /// <summary>
        /// Takes the same prefix flag and cell list as ISharedDataService.SetScheduleCells, but as
        /// a List rather than an IList.
        /// </summary>
        Melvemex.UIPlPlacer.Client.UL.ViewModels.SchedulesViewModel GetSchedulesViewModel
            (bool addPrefix, List<string> cells);

        /// <summary>
        /// The caller supplies the localization translations that the settings view model is built
        /// from.
        /// </summary>
        Melvemex.UIPlPlacer.Client.UL.ViewModels.SettingsViewModel GetSettingsViewModel
            (IList<DTOLocalizationTranslation> localizationTranslations);

        Melvemex.UIPlPlacer.Client.UL.ViewModels.TagsViewModel GetTagsViewModel();

        void Refresh();
        void Reset();
        #endregion

        void Close();

    }
}
