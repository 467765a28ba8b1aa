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

        public event System.EventHandler<Autodesk.Revit.UI.Events.ViewActivatedEventArgs> ViewActivated;

        /// <summary>Raises ViewActivated as Revit does when the user activates a view.</summary>
        public void RaiseViewActivated(Autodesk.Revit.UI.Events.ViewActivatedEventArgs args) => ViewActivated?.Invoke(this, args);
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

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : System.EventArgs
    {
        public Document Document { get; set; }
        public View CurrentActiveView { get; set; }
    }
}
