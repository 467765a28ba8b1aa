/*
 * Declares the bindable menu state of the abstract base view model: translated label strings, a
 * get-started flag with a command that clears it, and abstract members each concrete view model
 * must supply. The label setters and the first-run setter raise PropertyChanged on every
 * assignment, with no equality check, so assigning the same text again still refreshes bindings.
 * The other half of the class fills the labels during construction and again when the language
 * changes. The command property raises no change notification, so a binding that already read it
 * keeps the instance it got.
 */
using Melvemex.Apps.PresentationFramework.MVVM;
using System.Runtime.CompilerServices;

namespace AccessViewModels
{
    public abstract partial class BaseViewModel : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Backing field for the About label, filled by InitializeProperties at construction and
        /// again by UpdateLanguage.
        /// </summary>
        string _aboutMenuItemText;
        public string AboutMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _aboutMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _aboutMenuItemText = value;
                // Raised even when the text is unchanged; UpdateLanguage relies on setters and a
                // final broadcast, not on a comparison.
                RaisePropertyChanged(nameof(AboutMenuItemText));
            }
        }// AboutMenuItemText
        string _bimmeSupportMenuItemText;
        /// <summary>
        /// Support item label; like the other labels it notifies on each assignment.
        /// </summary>
        public string BIMmeSupportMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _bimmeSupportMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bimmeSupportMenuItemText = value;
                RaisePropertyChanged(nameof(BIMmeSupportMenuItemText));
            }
        }// BIMmeSupportMenuItemText
        string _communicationChannelMenuItemText;
        /// <summary>
        /// Unlike the other labels, InitializeProperties assigns this one a fixed English string
        /// with no translation lookup, so a language change leaves it as is.
        /// </summary>
        public string CommunicationChannelMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _communicationChannelMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _communicationChannelMenuItemText = value;
                RaisePropertyChanged(nameof(CommunicationChannelMenuItemText));
            }
        }// CommunicationChannelMenuItemText
        string _contactUsMenuItemText;
        public string ContactUsMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _contactUsMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _contactUsMenuItemText = value;
                RaisePropertyChanged(nameof(ContactUsMenuItemText));
            }
        }// ContactUsMenuItemText
        string _documentationMenuItemText;
        public string DocumentationMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _documentationMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _documentationMenuItemText = value;
                RaisePropertyChanged(nameof(DocumentationMenuItemText));
            }
        }// DocumentationMenuItemText
        string _getStarted;
        /// <summary>
        /// Text for the get-started prompt, translated under the key "GetStarted" like the menu
        /// labels.
        /// </summary>
        public string GetStarted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _getStarted;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _getStarted = value;
                RaisePropertyChanged(nameof(GetStarted));
            }
        }// GetStarted
        string _helpMenuItemText;
        public string HelpMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _helpMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _helpMenuItemText = value;
                RaisePropertyChanged(nameof(HelpMenuItemText));
            }
        }// HelpMenuItemText
        Commands.RelayCommand _hideGetStartedToolTip;
        /// <summary>
        /// Created once in InitializeCommands; executing it sets IsFirstApplicationRun to false.
        /// Its setter raises nothing, so replacing it later does not reach bindings that already
        /// read it.
        /// </summary>
        public Commands.RelayCommand HideGetStartedToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _hideGetStartedToolTip;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _hideGetStartedToolTip = value;
        }// HideGetStartedToolTip
        bool _isFirstApplicationRun;
        /// <summary>
        /// Virtual: an override decides storage and notification itself, and the base field and
        /// event apply only if it calls the base member.
        /// </summary>
        public virtual bool IsFirstApplicationRun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isFirstApplicationRun;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // HideGetStartedToolTipExecute writes false here, and the following notification
                // lets bound views react.
                _isFirstApplicationRun = value;
                RaisePropertyChanged(nameof(IsFirstApplicationRun));
            }
        }// IsFirstApplicationRun

        /// <summary>
        /// Abstract: each concrete subclass supplies storage and any change notification for this
        /// and the members below.
        /// </summary>
        public abstract string ClientEmail { get; set; }

        /// <summary>
        /// Count for a menu item; the subclass decides its source and whether it notifies.
        /// </summary>
        public abstract int UnreadNewsCountForMenuItem { get; set; }

        public abstract bool UserIsContact { get; set; }

        /// <summary>The menu's commands (the hamburger menu's view model makes them).</summary>
        public abstract Commands.RelayCommand AboutCommand { get; set; }

        public abstract Commands.RelayCommand SelmeTroSupportCommand { get; set; }

        public abstract Commands.RelayCommand CommunicationChannelCommand { get; set; }

        public abstract Commands.RelayCommand ContactUsCommand { get; set; }

        public abstract Commands.RelayCommand DocumentationCommand { get; set; }

        public abstract Commands.RelayCommand SettingsCommand { get; set; }

        /// <summary>
        /// Like the other abstract commands, this base class holds no instance; only
        /// HideGetStartedToolTip is created here.
        /// </summary>
        public abstract Commands.RelayCommand SignOutCommand { get; set; }

        string _settingsMenuItemText;
        /// <summary>
        /// Settings label, the first one InitializeProperties assigns.
        /// </summary>
        public string SettingsMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _settingsMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _settingsMenuItemText = value;
                RaisePropertyChanged(nameof(SettingsMenuItemText));
            }
        }// SettingsMenuItemText
        string _signOutMenuItemText;
        public string SignOutMenuItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _signOutMenuItemText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _signOutMenuItemText = value;
                // Notifies on every set, as the other labels do.
                RaisePropertyChanged(nameof(SignOutMenuItemText));
            }
        }// SignOutMenuItemText

        #endregion
    }
}
