/*
 * Constructs the base view model by filling the menu labels through LanguageProvider lookups and
 * creating the command that clears the first-run flag. UpdateLanguage repeats the label lookups
 * and then raises a change for all properties, so views bound to any label pick up the new
 * language.
 */
using Melvemex.Apps.PresentationFramework.MVVM;
using System.Windows;
using Melvemex.Common.Language;
using System.Runtime.CompilerServices;

namespace AccessViewModels
{
    #region Constructor

    public abstract partial class BaseViewModel : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseViewModel()
        {
            // Runs before the subclass constructor body, so subclasses start with labels filled
            // and the command in place.
            InitializeProperties();
            InitializeCommands();
        }// BaseViewModel

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitializeProperties()
        {
            // Each lookup passes a key and the English text paired with it.
            SettingsMenuItemText = LanguageProvider.Translation("SettingsMenuItemText", "Settings");
            SignOutMenuItemText = LanguageProvider.Translation("SignOutMenuItemText", "Sign Out");
            AboutMenuItemText = LanguageProvider.Translation("AboutMenuItemText", "About");
            HelpMenuItemText = LanguageProvider.Translation("HelpMenuItemText", "Help");
            DocumentationMenuItemText = LanguageProvider.Translation("DocumentationMenuItemText", "Documentation / Handbook");
            ContactUsMenuItemText = LanguageProvider.Translation("ContactUsMenuItemText", "Contact Us");
            BIMmeSupportMenuItemText = LanguageProvider.Translation("BIMmeSupportMenuItemText", "BIMme Support");
            // Fixed string: UpdateLanguage assigns the same text in every language.
            CommunicationChannelMenuItemText = "Communication Channel";
            GetStarted = LanguageProvider.Translation("GetStarted", "Get Started");
        }// InitializeProperties

        #endregion
        #region Methods


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommands()
        {
            // Built once per instance; executing it clears IsFirstApplicationRun, whose setter
            // notifies bindings.
            HideGetStartedToolTip = new Commands.RelayCommand(HideGetStartedToolTipExecute, null);
        }// InitializeCommands

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideGetStartedToolTipExecute()
        {
            IsFirstApplicationRun = false;
        }

        /// <summary>After the language changed: the menu texts are looked up again and every binding reads its value again.</summary>
        protected void UpdateLanguage()
        {
            InitializeProperties();
            // An empty property name is the INotifyPropertyChanged convention for "all properties
            // changed".
            RaisePropertyChanged(string.Empty);
        }
    }

    #endregion
}
