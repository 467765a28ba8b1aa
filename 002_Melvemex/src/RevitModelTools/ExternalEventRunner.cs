using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.UI;

namespace RevitModelTools
{
    // Class to provide external event.
    public class ExternalEventRunner : IExternalEventHandler
    {
        // External event that will be used for other process.
        private ExternalEvent externalEvent;
        // All external event process that should be done in context safety
        private Action<object> pendingAction;
        // Object that will be used for some action
        private object actionParameter;
        // All process finishing that should do
        private Action completedAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExternalEventRunner()
        {
            // The event is created once per handler and raised later; the API expects it to be
            // created in a valid API context.
            this.externalEvent = ExternalEvent.Create(this);
        }

        // All control and listing update and other work that should be done in context safety can be done in here.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryRun(Action<object> action, object param, Action whenCompletedAction)
        {
            // A null action counts as success and raises nothing, so the completion callback does
            // not run in that case.
            if (action == null) return true;
            // Only one request may be pending; a second call before Execute runs returns false and
            // the new action is dropped.
            if (this.pendingAction != null) return false;
            this.actionParameter = param;
            this.pendingAction = action;
            this.completedAction = whenCompletedAction;
            // Raise only queues the request; the action runs later on the API thread, when the
            // host calls Execute.
            this.externalEvent.Raise();
            return true;
        }

        // Move main event to the context safety area and other process.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            try
            {
                if (this.pendingAction != null)
                {
                    this.pendingAction(this.actionParameter);
                }
            }
            finally
            {
                // Cleared in finally so that a throwing action still frees the handler for the
                // next request. The completion callback still runs after a failure, while the
                // exception goes on to the host.
                this.pendingAction = null;
                if (this.completedAction != null)
                {
                    this.completedAction();
                }
            }
        }

        // Return external event name.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetName()
        {
            return this.GetType().Name;
        }
    }
}
