namespace Melvemex.UIPlPlacer.Client.BL.Managers
{
    /// <summary>Usage tracking: records an event by its id, with a value.</summary>
    public interface IAnalyticsManager
    {
        void TrackEvent(string eventId, string value);
    }
}
