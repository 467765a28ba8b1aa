using System.Collections.Generic;

namespace LSApplicationInitializer.Analytics
{
    /// <summary>Checks an analytics event before it is sent; throws a RequestValidateException when it may not go.</summary>
    public interface IRequestValidator
    {
        void Validate(IEnumerable<DataItem> dataElements);
    }

    /// <summary>The event actions that carry the label, language and the third and fourth custom dimensions.</summary>
    public static class AnalyticsConstants
    {
        public const string EventTypeTrial = "Trial";
        public const string EventTypeRegistration = "Registration";
    }
}
