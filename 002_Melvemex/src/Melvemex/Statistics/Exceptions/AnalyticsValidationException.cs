using System;

namespace Melvemex.Statistics.Exceptions
{
    /// <summary>
    /// An analytics event lacks a required value or breaks a filter rule, so it is not sent.
    /// </summary>
    [Serializable]
    public class AnalyticsValidationException : Exception
    {
        public AnalyticsValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
