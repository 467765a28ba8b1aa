namespace Melvemex.Client.SubscriptionSystem.MVVM
{
    using System;
    using System.Windows;
    using Apps.PresentationFramework.MVVM;
    using Apps.PresentationFramework.Commands;
    using Helpers;
    using Melvemex.Client.SubscriptionSystem.Helpers;
    using Melvemex.SubscriptionSystem.Enums;

    /// <summary>View model for <see cref="ExpiredPopUpWindow"/>.</summary>
    internal class ExpiredPopUpWindowViewModel : BaseViewModel
    {
        private readonly AppsStoreHelper _appsStoreHelper;

        private string _continueSession;

        private readonly int _daysToExpiration;

        private readonly bool _isContinueOptionVisible;

        private string _messageText;

        private string _renewButtonText;

        private string _warningText;

        /// <summary>Initializes a new instance of the <see cref="ExpiredPopUpWindowViewModel"/> class.</summary>
        /// <param name="appsStore">The Apps Store.</param>
        /// <param name="daysToExpiration">The days to expiration.</param>
        /// <param name="subscriptionType">The subscription type</param>
        public ExpiredPopUpWindowViewModel(AppsStoreHelper appsStore, int daysToExpiration,
            SubscriptionType subscriptionType)
        {
            // The renew and upgrade actions both go through this helper, so a missing one stops
            // construction.
            if (appsStore == null)
            {
                throw new ArgumentNullException("Apps Store cannot be null.");
            }

            // Only Trial and licensed types get this dialog. None and Free are rejected before any
            // state is set.
            if (subscriptionType == SubscriptionType.None || subscriptionType == SubscriptionType.Free)
            {
                throw new ArgumentOutOfRangeException(
                    "Subscription Type cannot be None or Free. It has to be either licensed or Trial.");
            }

            this._appsStoreHelper = appsStore;
            this._daysToExpiration = daysToExpiration;

            // A negative count means the expiry date has passed. Zero still counts as not expired
            // and selects the "expires today" wording: -1 is expired, 0 is today, 3 is "in 3
            // days".
            var subscriptionExpired = DaysToExpiration < 0;

            // Continue is offered only for a trial that is still running. An expired trial or any
            // licensed subscription shows only the renew or upgrade choice.
            this._isContinueOptionVisible = !subscriptionExpired && subscriptionType == SubscriptionType.Trial;

            // This must run after _daysToExpiration is assigned, because WarningText formats
            // DaysToExpiration.
            this.LoadTranslations(subscriptionExpired, subscriptionType);
            // The local function captures the expiry flag computed once here, so the renew
            // command's target stays fixed while the dialog is open.
            void Action() => this.RenewNow(subscriptionExpired);

            this.RenewCommand = new DelegateCommand(Action);
            this.ContinueTrialCommand = new DelegateCommand(this.ContinueTrial);
            this.OnContentRenderedCommand = new DelegateCommand(this.OnContentRendered);
        }

        /// <summary>Gets the continue session.</summary>
        /// <value>The continue session.</value>
        public string ContinueSession
        {
            get => this._continueSession;
            private set => this._continueSession = value;
        }

        /// <summary>Gets the continue trial command.</summary>
        /// <value>The continue trial command.</value>
        public DelegateCommand ContinueTrialCommand { get; }

        /// <summary>Gets the days to expiration.</summary>
        /// <value>The days to expiration.</value>
        public int DaysToExpiration => this._daysToExpiration;

        /// <summary>Gets a value indicating whether the is continue option is visible.</summary>
        /// <value><c>true</c> if the is continue option visible; otherwise, <c>false</c>.</value>
        public bool IsContinueOptionVisible => this._isContinueOptionVisible;

        /// <summary>Gets the message text.</summary>
        /// <value>The message text.</value>
        public string MessageText
        {
            get => this._messageText;
            private set => this._messageText = value;
        }

        /// <summary>Gets the commands that is envoked when the popup is showed.</summary>
        public DelegateCommand OnContentRenderedCommand { get; }

        /// <summary>Gets the renew button text.</summary>
        /// <value>The renew button text.</value>
        public string RenewButtonText
        {
            get => this._renewButtonText;
            private set => this._renewButtonText = value;
        }

        /// <summary>Gets the renew command.</summary>
        /// <value>The renew command.</value>
        public DelegateCommand RenewCommand { get; }

        /// <summary>Gets the warning text.</summary>
        /// <value>The warning text.</value>
        public string WarningText
        {
            get => this._warningText;
            private set => this._warningText = value;
        }

        /// <summary>Continues the trial.</summary>
        private void ContinueTrial()
        {
            // A false result tells the caller the user chose to continue, and no store action is
            // taken.
            this.DialogResult = false;
        }

        /// <summary>Loads the translations.</summary>
        /// <param name="subscriptionExpired">
        /// Determine whether the license is expired or not.
        /// Used to determine which pop-up window that will be displayed.
        /// </param>
        /// <param name="subscriptionType">The subscription type.</param>
        private void LoadTranslations(bool subscriptionExpired, SubscriptionType subscriptionType)
        {
            const string key = "[Localize]";

            // The title is chosen from four keys: expired or not, crossed with trial or licensed.
            this.WindowTitle = subscriptionExpired
                ? (subscriptionType == SubscriptionType.Trial
                    ? Translations.Get($"{key}Trial Expired")
                    : Translations.Get($"{key}License Expired"))
                : (subscriptionType == SubscriptionType.Trial
                    ? Translations.Get($"{key}Continue Trial")
                    : Translations.Get($"{key}License Expiring"));

            // Trials are offered an upgrade and licences a renewal. This text is independent of
            // whether the subscription has expired.
            this.RenewButtonText = subscriptionType == SubscriptionType.Trial
                ? Translations.Get($"{key}Upgrade")
                : Translations.Get($"{key}Renew Now");

            this.ContinueSession = Translations.Get($"{key}No, Thanks");

            // Both the expired and the non-expired branches split on trial versus licensed, giving
            // four possible keys.
            this.MessageText = subscriptionExpired
                ? (subscriptionType == SubscriptionType.Trial
                    ? Translations.Get($"{key}Trial Expired")
                    : Translations.Get($"{key}License Expired"))
                : (subscriptionType == SubscriptionType.Trial
                    ? Translations.Get($"{key}Your trial version is expiring")
                    : Translations.Get($"{key}Your license has expired"));

            // The doubled braces leave a literal {0} in the key, which Translations.Get fills with
            // DaysToExpiration. With 3 days, a trial gets "Your trial expires in 3 days".
            this.WarningText = subscriptionExpired
                ? (subscriptionType == SubscriptionType.Trial
                    ? Translations.Get($"{key}Trial Expired")
                    : Translations.Get($"{key}License Expired"))
                : subscriptionType == SubscriptionType.Trial
                    ? this.DaysToExpiration == 0
                        ? Translations.Get($"{key}Your trial expires today")
                        : Translations.Get($"{key}Your trial expires in {{0}} days", this.DaysToExpiration)
                    : this.DaysToExpiration == 0
                        ? Translations.Get($"{key}Your license expires today")
                        : Translations.Get($"{key}Your license expires in {{0}} days", this.DaysToExpiration);
        }

        /// <summary>Renews the now.</summary>
        /// <param name="subscriptionExpired">
        /// Determine whether the license is expired or not.
        /// Used to determine in which specific site to navigate,
        /// re-new license or upgrade the license.
        /// </param>
        private void RenewNow(bool subscriptionExpired)
        {
            // True marks the renew or upgrade choice for the caller, whichever store action
            // follows.
            this.DialogResult = true;

            // An expired subscription goes to renewal, and one still running goes to upgrade.
            if (subscriptionExpired)
            {
                this._appsStoreHelper.RenewLicense();
            }
            else
            {
                this._appsStoreHelper.Upgrade();
            }
        }
    }
}
