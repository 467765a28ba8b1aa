/*
 * Carries the two values MachineService puts into machine query strings and POST bodies.
 */
namespace Melvemex.SubscriptionSystem.Models
{
    class Machine
    {
        public string MachineId { get; set; }
        public string MachineName { get; set; }
    }
}
