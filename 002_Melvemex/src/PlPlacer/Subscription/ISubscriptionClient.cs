/*
 * Async subscription contract: fetch user and company ids, unlock, and check a subscription for a
 * given application id.
 */
using System.Threading.Tasks;
using Melvemex.SubscriptionSystem.Models;

namespace PlPlacer.Subscription
{
    public interface ISubscriptionClient
    {
        Task<string> GetUserIdAsync();

        Task<string> GetCompanyIdAsync();

        Task<UnlockResult> UnlockAsync();

        Task<PlPlacer.Subscription.Models.SubscriptionCheckResult> CheckSubscriptionAsync(string applicationId);
    }
}
