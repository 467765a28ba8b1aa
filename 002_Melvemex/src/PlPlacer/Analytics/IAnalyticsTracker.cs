/*
 * Analytics reporting contract where each method records one categorised event made only of string
 * fields. Placement and export events take six free-form values and settings events five, all
 * strings, so callers convert numbers to text before calling.
 */
namespace PlPlacer.Analytics
{
    public interface IAnalyticsTracker
    {
        void TrackEvent(string category, string action);

        void TrackAction(string category, string action, string label, string value);

        void TrackPlacement(string category, string action, string label, string value1, string value2, string value3, string value4, string value5, string value6);

        void TrackError(string category, string message);

        void TrackExport(string category, string action, string label, string value1, string value2, string value3, string value4, string value5, string value6);

        void TrackSettings(string category, string action, string label, string value1, string value2, string value3, string value4, string value5);
    }
}
