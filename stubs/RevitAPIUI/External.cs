// Plain stand-in for the Revit UI API (Revit can't be had here): the add-in entry interfaces
// (external commands, applications and event handlers) and what Revit hands them.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class UIControlledApplication
    {
        public ControlledApplication ControlledApplication { get; set; }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }
}
