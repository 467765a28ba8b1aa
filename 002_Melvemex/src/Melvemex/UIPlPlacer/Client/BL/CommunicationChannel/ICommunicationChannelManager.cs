using System;

namespace Melvemex.UIPlPlacer.Client.BL.CommunicationChannel
{
    /// <summary>
    /// The news channel: polls for news between Start and Stop, counts the unread items and tells
    /// the handlers when the count changes, and opens the news window.
    /// </summary>
    public interface ICommunicationChannelManager
    {
        void AddUnreadCountChangedHandler(UnreadCountChangedEventHandler handler);

        void RemoveUnreadCountChangedHandler(UnreadCountChangedEventHandler handler);

        /// <summary>Points the channel at the news of a localization, in a language.</summary>
        void Configure(string localization, string language);

        void Start();

        void Stop();

        void Close();

        int GetUnreadCount();

        /// <summary>Date of the newest news item the channel has.</summary>
        DateTime GetLastUpdatedDate();

        /// <summary>Shows the news window; gives the date of the newest item the user has then seen.</summary>
        DateTime OpenWindow();
    }

    public delegate void UnreadCountChangedEventHandler(object sender, UnreadCountChangedEventArgs e);

    /// <summary>The new unread count, with the date of the newest news item.</summary>
    public class UnreadCountChangedEventArgs : EventArgs
    {
        private readonly int _unreadCount;
        private readonly DateTime _lastUpdatedDate;

        public UnreadCountChangedEventArgs(int unreadCount, DateTime lastUpdatedDate)
        {
            _unreadCount = unreadCount;
            _lastUpdatedDate = lastUpdatedDate;
        }

        public int GetUnreadCount() => _unreadCount;

        public DateTime GetLastUpdatedDate() => _lastUpdatedDate;
    }
}
