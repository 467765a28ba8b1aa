/*
 * A mutable data holder: each field is exposed through a plain get/set property with no
 * validation, and the constructor does nothing but call Verify. No member is derived from another,
 * so IsValid, DaysRemaining and ExpirationDate agree only if whoever fills the object sets them
 * consistently. Until they are set, the strings and Subscriptions are null, IsValid is false,
 * DaysRemaining is 0 and ExpirationDate is DateTime.MinValue.
 */
namespace BrarivoPlPlacer.Subscriptions
{
    public class SubscriptionInfo
    {
        // Fields
        private string clientId;
        private string userId;
        private System.Collections.Generic.IEnumerable<Melvemex.SubscriptionSystem.Models.Subscription> subscriptions;
        private Melvemex.SubscriptionSystem.Models.LockResult locked;
        private System.DateTime expirationDate;
        private bool isValid;
        private int daysRemaining;
        private Melvemex.SubscriptionSystem.Enums.SubscriptionType subscriptionType;

        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SubscriptionInfo()
        {
            AssemblyGuard.Instance.Verify();
        }

        // Properties
        public string ClientId { get { return clientId; } set { clientId = value; } }

        public string UserId { get { return userId; } set { userId = value; } }

        /// <summary>
        /// The setter stores the sequence reference as given. If a lazy sequence is assigned, it is
        /// enumerated again on every read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Melvemex.SubscriptionSystem.Models.Subscription> Subscriptions { get { return subscriptions; } set { subscriptions = value; } }

        public Melvemex.SubscriptionSystem.Models.LockResult Locked { get { return locked; } set { locked = value; } }

        public System.DateTime ExpirationDate { get { return expirationDate; } set { expirationDate = value; } }

        public bool IsValid { get { return isValid; } set { isValid = value; } }

        public int DaysRemaining { get { return daysRemaining; } set { daysRemaining = value; } }

        public Melvemex.SubscriptionSystem.Enums.SubscriptionType SubscriptionType { get { return subscriptionType; } set { subscriptionType = value; } }
    }
}
