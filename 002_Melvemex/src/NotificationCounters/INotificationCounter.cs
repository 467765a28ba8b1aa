using System;

namespace NotificationCounters
{
    internal interface INotificationCounter
    {
        /// <summary>
        /// The count is taken for the given time, so the caller supplies the point from which
        /// notifications are counted.
        /// </summary>
        int GetNotificationCount(string httpsUrl, string WebToken, DateTime value);
    }
}
