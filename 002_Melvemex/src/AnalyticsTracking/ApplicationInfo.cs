using PlPlacer.Model;

namespace AnalyticsTracking
{
    /// <summary>The usage details an analytics event carries, with the event category and the sender's IP address.</summary>
    public class ApplicationInfo : UsageInfo
    {
        private string eventCategory;

        private string ipAddress;

        public string GetEventCategory() => eventCategory;

        public string GetIpAddress() => ipAddress;
    }
}
