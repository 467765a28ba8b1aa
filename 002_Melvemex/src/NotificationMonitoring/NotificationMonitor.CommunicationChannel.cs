using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows.Interop;
using Melvemex.UIPlPlacer.Client.BL.CommunicationChannel;

namespace NotificationMonitoring
{
    /// <summary>
    /// The notification monitor as the hamburger menu's news channel: the notifications counted
    /// since the news were last read are the unread count, the last modification the newest news
    /// date; the news window (PlPlacer.Views.BrowserWindow) shows the notification address through
    /// the signed-in browser handler, and reading it clears the count.
    /// </summary>
    public partial class NotificationMonitor : ICommunicationChannelManager
    {
        private readonly ISignInBrowserHandler browserHandler;
        private readonly nint owner;
        private UnreadCountChangedEventHandler unreadCountChanged;

        public void AddUnreadCountChangedHandler(UnreadCountChangedEventHandler handler)
        {
            lock (stateLock)
            {
                if (unreadCountChanged == null)
                {
                    NotificationsReceived += OnNotificationsReceived;
                }
                unreadCountChanged += handler;
            }
        }

        public void RemoveUnreadCountChangedHandler(UnreadCountChangedEventHandler handler)
        {
            lock (stateLock)
            {
                unreadCountChanged -= handler;
                if (unreadCountChanged == null)
                {
                    NotificationsReceived -= OnNotificationsReceived;
                }
            }
        }

        /// <summary>The news are asked for in the language; the localization is not part of the notification address.</summary>
        void ICommunicationChannelManager.Configure(string localization, string language)
        {
            httpClient.DefaultRequestHeaders.AcceptLanguage.Clear();
            if (!string.IsNullOrWhiteSpace(language))
            {
                httpClient.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(language));
            }
        }

        /// <summary>
        /// The loader registers one monitor for every main form, so a form closing its channel only
        /// stops the checks; the next form starts them again on the same client.
        /// </summary>
        void ICommunicationChannelManager.Close() => Stop();

        public int GetUnreadCount() => notificationCount;

        public DateTime GetLastUpdatedDate() => lastModified;

        public DateTime OpenWindow()
        {
            var window = new PlPlacer.Views.BrowserWindow();
            if (owner != 0)
            {
                new WindowInteropHelper(window).Owner = owner;
            }
            browserHandler?.AttachBrowser(window.browser);
            try
            {
                window.browser.Navigate(address);
                window.ShowDialog();
            }
            finally
            {
                browserHandler?.DetachBrowser(window.browser);
            }
            MarkRead();
            return lastModified;
        }

        /// <summary>The news up to the last modification are read: the unread count starts again from none.</summary>
        private void MarkRead()
        {
            Interlocked.Exchange(ref notificationCount, 0);
            unreadCountChanged?.Invoke(this, new UnreadCountChangedEventArgs(0, lastModified));
        }

        private void OnNotificationsReceived(object sender, NotificationEventArgs e) =>
            unreadCountChanged?.Invoke(this, new UnreadCountChangedEventArgs(notificationCount, lastModified));
    }
}
