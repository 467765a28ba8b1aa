namespace PlPlacer.Subscription.Models
{
    /// <summary>
    /// Result of ISubscriptionClient.CheckSubscriptionAsync; no caller reads a member of it.
    /// </summary>
    public class SubscriptionCheckResult
    {
    }
}
