namespace Melvemex.SubscriptionSystem.Enums
{
    /// <summary>
    /// Kind of subscription the user holds: none at all, the free tier, not yet started a trial,
    /// in (or past) a trial. A paid licence is any other value the service reports.
    /// </summary>
    public enum SubscriptionType
    {
        None,
        Free,
        PreTrial,
        Trial
    }
}
