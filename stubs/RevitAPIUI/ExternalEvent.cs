// Plain stand-in for the Revit UI API (Revit can't be had here): external events and task dialog
// buttons. Raising an external event runs its handler at once (there is no Revit idle loop here).
namespace Autodesk.Revit.UI
{
    public enum ExternalEventRequest
    {
        Accepted = 0,
        Pending = 1,
        Denied = 2,
        TimedOut = 3
    }

    public class ExternalEvent
    {
        private readonly IExternalEventHandler handler;

        private ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            handler.Execute(null);
            return ExternalEventRequest.Accepted;
        }
    }

    [System.Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32
    }
}
