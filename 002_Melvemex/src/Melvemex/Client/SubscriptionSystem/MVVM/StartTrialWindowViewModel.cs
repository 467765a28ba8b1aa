namespace Melvemex.Client.SubscriptionSystem.MVVM
{
    using System.Windows;
    using Apps.PresentationFramework.MVVM;
    using Apps.PresentationFramework.Commands;
    using Melvemex.Client.SubscriptionSystem.Helpers;

    /// <summary>View model for <see cref="StartTrialWindow"/>.</summary>
    internal class StartTrialWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// The trial length reaches only the message text, as a format argument. The button and
        /// title keys have the number written into the key text, so changing this constant does not
        /// change them.
        /// </summary>
        private const int NUMBER_DAYS_TRIAL = 7;

        private readonly AppsStoreHelper _appsStoreHelper;

        private string _messageText;

        private string _notYetText;

        private string _startTrialButtonText;

        private string _warningText;

        /// <summary>Initializes a new instance of the <see cref="StartTrialWindowViewModel"/> class.</summary>
        /// <param name="appsStoreHelper">The Apps Store Helper.</param>
        public StartTrialWindowViewModel(AppsStoreHelper appsStoreHelper)
        {
            // The helper is used only when the user starts the trial.
            this._appsStoreHelper = appsStoreHelper;
            // The texts are set once here and never updated, so they stay fixed for the life of
            // the dialog.
            this.LoadTranslations();

            this.StartTrialCommand = new DelegateCommand(this.StartTrial);
            this.NotYetTrialCommand = new DelegateCommand(this.NotYetTrial);
            this.OnContentRenderedCommand = new DelegateCommand(this.OnContentRendered);
        }

        /// <summary>Gets the message text.</summary>
        /// <value>The message text.</value>
        public string MessageText
        {
            get => this._messageText;
            private set => this._messageText = value;
        }

        /// <summary>Gets the not yet text.</summary>
        /// <value>The not yet text.</value>
        public string NotYetText
        {
            get => this._notYetText;
            private set => this._notYetText = value;
        }

        /// <summary>Gets the not yet trial command.</summary>
        /// <value>The not yet trial command.</value>
        public DelegateCommand NotYetTrialCommand { get; }

        /// <summary>Gets the commands that is envoked when the popup is showed.</summary>
        public DelegateCommand OnContentRenderedCommand { get; }

        /// <summary>Gets the start trial button text.</summary>
        /// <value>The start trial button text.</value>
        public string StartTrialButtonText
        {
            get => this._startTrialButtonText;
            private set => this._startTrialButtonText = value;
        }

        /// <summary>Gets the Start 7 days Trial command.</summary>
        /// <value>The Start 7 days Trial command.</value>
        public DelegateCommand StartTrialCommand { get; }

        /// <summary>Gets the warning text.</summary>
        /// <value>The warning text.</value>
        public string WarningText
        {
            get => this._warningText;
            private set => this._warningText = value;
        }

        /// <summary>Loads the translations.</summary>
        private void LoadTranslations()
        {
            const string key = "[Localize]";

            // NUMBER_DAYS_TRIAL is supplied for any placeholder in the translated message. With
            // the constant at 7, the message reads for a 7-day trial.
            this.MessageText = Translations.Get($"{key}This feature is available in 7 days trial",
                NUMBER_DAYS_TRIAL);
            this.NotYetText = Translations.Get($"{key}Not yet");

            // The button and window title share the same key, so they show the same translated
            // text.
            this.StartTrialButtonText = Translations.Get($"{key}Start 7 days Trial");

            this.WarningText = Translations.Get($"{key}Information");
            this.WindowTitle = Translations.Get($"{key}Start 7 days Trial");
        }

        /// <summary>Nots the yet trial.</summary>
        private void NotYetTrial()
        {
            // A false result means the user declined, and no store call is made.
            this.DialogResult = false;
        }

        /// <summary>Starts the trial.</summary>
        private void StartTrial()
        {
            // The result is set to true before the helper starts the trial, so the caller sees
            // acceptance regardless of what Trial does.
            this.DialogResult = true;
            this._appsStoreHelper.Trial();
        }
    }
}
