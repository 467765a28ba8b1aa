using global::Commands;
using Melvemex.Apps.PresentationFramework.MVVM;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels.Base
{
    /// <summary>
    /// What the hamburger menu binds to: its commands, the user's e-mail and partner status, the
    /// unread news count and whether this is the application's first run.
    /// </summary>
    public abstract class HamburgerViewModelBase : BaseViewModel
    {
        private bool _isFirstApplicationRun;

        public abstract RelayCommand AboutCommand { get; set; }

        public abstract RelayCommand SelmeTroSupportCommand { get; set; }

        public abstract RelayCommand CommunicationChannelCommand { get; set; }

        public abstract RelayCommand ContactUsCommand { get; set; }

        public abstract RelayCommand DocumentationCommand { get; set; }

        public abstract RelayCommand SettingsCommand { get; set; }

        public abstract RelayCommand SignOutCommand { get; set; }

        public abstract string ClientEmail { get; set; }

        public abstract int UnreadNewsCountForMenuItem { get; set; }

        public abstract bool UserIsContact { get; set; }

        public bool IsFirstApplicationRun
        {
            get => _isFirstApplicationRun;
            set
            {
                _isFirstApplicationRun = value;
                RaisePropertyChanged(nameof(IsFirstApplicationRun));
            }
        }

        /// <summary>After the language changed: every binding of the menu reads its (translated) value again.</summary>
        protected void UpdateLanguage()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
