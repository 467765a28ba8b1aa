/*
 * Holds a subscription's optional end date plus its active and trial flags.
 */
using System;

namespace Melvemex.SubscriptionSystem.Models
{
    public class Subscription
    {
        public DateTime? EndDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsTrial { get; set; }
    }
}
