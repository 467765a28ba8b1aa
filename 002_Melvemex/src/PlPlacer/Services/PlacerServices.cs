/*
 * Service contracts for the placer: placing families and flowpaths, showing dialogs, holding a
 * user session, listing system types per module, handling content browser actions and managing
 * schedules.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Melvemex.Autorouting.TL;
using Melvemex.AlviNixBrowser;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.Enums;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace PlPlacer.Services
{
    public interface IFamilyPlacer
    {
        int PlaceFittingFamilyInstance(TLOFittingFamilyInstanceContent content, Point3D? location = null);

        int PlaceTypeBasedFamily(TLOTypeBasedFamilyContent content, Point3D? location = null);

        void SetViewModel(MainFormViewModel viewModel);

        /// <summary>
        /// Unlike the family methods, returns int?, so the result may be null; start and end points
        /// are optional and default to null.
        /// </summary>
        int? PlaceFlowpath(DTOFlowpathInfo flowpathInfo, string systemTypeName, string levelName, Point3D? startPoint = null, Point3D? endPoint = null);
    }

    public interface IDialogProvider
    {
        /// <summary>
        /// A nullable bool allows a third outcome besides true and false.
        /// </summary>
        bool? ShowMainForm();

        bool? ShowSettingsForm();
    }

    public interface IUserSession
    {
        bool Authenticate(string userName, string password, string domain);

        void SignOut();

        string GetUserName();

        string GetEmail();

        string GetToken();
    }

    public interface ISystemTypeProvider
    {
        List<DTOSystemType> GetSystemTypes(ModuleEnum module);
    }

    public interface IContentBrowserHost
    {
        /// <summary>
        /// Receives one action type, load or place, together with every browser element it applies
        /// to.
        /// </summary>
        void HandleAction(ActionType actionType, IList<DTOContentBrowserElement> elements);

        BrowserSettings GetBrowserSettings();

        string GetContentFolder();
    }

    public interface IScheduleService
    {
        bool ScheduleExists(ScheduleType scheduleType);

        void CreateSchedule(ScheduleType scheduleType, int count);

        bool CanCreateSchedules();
    }
}
