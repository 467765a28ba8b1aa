using AnalyticsTracking;

namespace Melvemex.Shared.MiriNor.UserinterfaceLayer.AnalyticsSystem
{
    /// <summary>
    /// Sends the commands of an analytics session (a workspace) through the analytics tracker the
    /// host configured; without one, analytics are off.
    /// </summary>
    public class SCULAnalyticsSenderObjectAdapter
    {
        private static RevitAnalyticsTracker tracker;
        private static string account;

        private string workspace;

        /// <summary>Sets the tracker and the customer account the commands are counted for.</summary>
        public static void Configure(RevitAnalyticsTracker analyticsTracker, string customerAccount)
        {
            tracker = analyticsTracker;
            account = customerAccount;
        }

        public bool Initialize() => tracker != null;

        public bool IsInitialized() => workspace != null;

        public bool InitializeSession(string analyticsWorkspace)
        {
            if (tracker == null || string.IsNullOrWhiteSpace(analyticsWorkspace))
                return false;
            workspace = analyticsWorkspace;
            return true;
        }

        /// <summary>Sends the command as an event of the session's workspace.</summary>
        public void RegisterCommand(string command) => tracker.TrackEvent(command, workspace, null, account);
    }
}
