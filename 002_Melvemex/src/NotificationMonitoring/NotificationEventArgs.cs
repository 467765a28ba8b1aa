using System;

namespace NotificationMonitoring
{
    /// <summary>
    /// Arguments of the monitor's NotificationsReceived event; no member of them is read by the
    /// code in the tree yet.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of the monitor's StatusChanged event; no member of them is read by the code in
    /// the tree yet.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
    }
}
