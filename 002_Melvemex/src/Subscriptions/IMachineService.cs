using System.Threading.Tasks;
using Melvemex.SubscriptionSystem.Models;

namespace Subscriptions
{
    /// <summary>
    /// Machine registrations of a subscription on the licence service; each call returns the
    /// service's answer as text.
    /// </summary>
    internal interface IMachineService
    {
        Task<string> GetBySubscriptionAsync(Machine machine);

        Task<string> GetByClientCrnAsync(Machine machine);

        Task<string> AddMachineAsync(Machine machine);
    }
}
