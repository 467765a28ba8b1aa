namespace Melvemex.SubscriptionSystem.Models
{
    /// <summary>
    /// Outcome of taking the per-machine licence lock: taken for this machine, or refused because
    /// another machine holds it (the subscription service then throws its already-locked exception).
    /// </summary>
    public enum LockResult
    {
        Locked,
        AlreadyLockedByOtherMachine
    }
}
