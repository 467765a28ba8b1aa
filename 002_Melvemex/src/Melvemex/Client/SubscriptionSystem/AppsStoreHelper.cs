namespace Melvemex.Client.SubscriptionSystem
{
    /// <summary>
    /// The store actions the subscription dialogs offer: start the trial, upgrade a running trial,
    /// renew an expired licence, open the subscribe page. The subscription service implements it.
    /// </summary>
    public interface AppsStoreHelper
    {
        void Trial();

        void Upgrade();

        void RenewLicense();

        void OpenSubscribePage();
    }
}
