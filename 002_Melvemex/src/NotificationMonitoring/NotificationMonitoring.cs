using System;
using System.Windows.Forms;

namespace NotificationMonitoring
{
    /// <summary>
    /// This interface is internal, while INotificationMonitor with the same Configure and Close
    /// members is public.
    /// </summary>
    internal interface INotificationSource
    {
        bool IsConfigured { get; }

        /// <summary>
        /// The time is passed in by the caller, so each caller decides against which moment a
        /// change is tested.
        /// </summary>
        bool IsModifiedSince(DateTime modified);
        void UpdateLastModified(DateTime value);
        void Close();
        void Configure(string webtoken, string httpsUrl);
    }

    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);

    /// <summary>
    /// Attach and Detach take the Windows Forms browser control, so they work with that control and
    /// not with a WPF one.
    /// </summary>
    public interface IBrowserHandler
    {
        void Attach(WebBrowser browser);
        void Detach(WebBrowser browser);
    }

    public interface INotificationMonitor
    {
        /// <summary>
        /// The monitor exposes both the count and the last modified and last checked times, so
        /// callers can read the state without waiting for an event.
        /// </summary>
        int GetNotificationCount();
        DateTime GetLastModified();
        DateTime GetLastChecked();
        void Start();
        void Stop();

        event NotificationEventHandler NotificationsReceived;

        event StatusEventHandler StatusChanged;
        void Close();
        void Configure(string webtoken, string httpsUrl);
    }

    public delegate void StatusEventHandler(object sender, StatusEventArgs e);
}
