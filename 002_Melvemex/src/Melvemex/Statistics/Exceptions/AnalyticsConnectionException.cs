using System;

namespace Melvemex.Statistics.Exceptions
{
    /// <summary>
    /// Sending an analytics event failed; the cause is the inner exception.
    /// </summary>
    [Serializable]
    public class AnalyticsConnectionException : Exception
    {
        public AnalyticsConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
