using Melvemex.Statistics.Enumerations;

namespace Melvemex.Statistics.Interfaces
{
    /// <summary>
    /// One value of an analytics event and its kind, as sent by IAnalyticsService.
    /// </summary>
    public class AnalyticsParameter
    {
        public AnalyticsParameter(AnalyticsParameterType type, string value)
        {
            Type = type;
            Value = value;
        }

        public AnalyticsParameterType Type { get; }

        public string Value { get; }
    }
}
