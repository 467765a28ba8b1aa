namespace Melvemex.SubscriptionSystem.Models
{
    /// <summary>
    /// Outcome of releasing the per-machine licence lock (returned by the subscription client's
    /// unlock call; no caller reads its value).
    /// </summary>
    public enum UnlockResult
    {
        Unlocked,
        NotLocked
    }
}
