/*
 * View model for a settings dialog covering language, localization and proxy credentials. The
 * constructor resolves the settings and translation managers from the application service
 * provider. It then loads translated label texts, creates the commands, and copies the stored
 * settings into bindable properties. Edits change only this object's properties until SaveCommand
 * runs. Saving writes each changed value back to the settings manager, records whether language or
 * localization changed, saves, and closes with a true DialogResult; Cancel closes with false and
 * writes nothing.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using Melvemex.Apps.Application;
using Melvemex.Apps.PresentationFramework.Commands;
using Melvemex.Apps.PresentationFramework.MVVM;
using Melvemex.PlPlacer.BusinessLayer;
using Melvemex.PlPlacer.BusinessLayer.Interfaces;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer.Settings;
using PlPlacer.Translation;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels;

public class SettingsViewModel : BaseViewModel
{
    /// <summary>
    /// The settings manager holds the stored values: it seeds the properties, serves as the
    /// baseline in CanExecuteSaveSettings, and receives the writes in SaveSettings.
    /// </summary>
    private readonly ISettingsManager _settingsManager;
    private readonly ITranslationManager _translationManager;
    private string _language;
    private string _localization;
    private string _proxyUserName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SettingsViewModel(IList<DTOLocalizationTranslation> localizations)
    {
        // Get or resolve services
        _settingsManager = AppContext.Current.ServiceProvider.GetRequiredService<ISettingsManager>();
        _translationManager = AppContext.Current.ServiceProvider.GetRequiredService<ITranslationManager>();
        // Both services are resolved before the argument is checked.
        if (localizations == null)
        {
            throw new ArgumentNullException(nameof(localizations));
        }


        //Set bindings
        LoadStrings();
        InitCommands();
        // Languages and Localizations are get-only and are assigned only in this constructor.
        Languages = _settingsManager.Languages;
        // Because _language starts out null, this assignment raises PropertyChanged unless the
        // stored language is itself null.
        Language = _settingsManager.Language;
        Localization = _settingsManager.Localization;
        ProxyUserName = _settingsManager.ProxyUserName;
        // The decrypted stored password becomes the starting value that later comparisons use to
        // detect a change.
        ProxyPassword = _settingsManager.GetDecryptedProxyPassword();
        // When the list is empty, Localizations is not assigned and stays null.
        if(localizations.Count > 0)
        {
            Localizations = localizations;
        }
    }

    public string ProxyPasswordString
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => ProxyPassword == null || ProxyPassword.Length == 0 ? string.Empty : string.Empty;
    }

    public string CancelButtonText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string ContentWarningText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public IDelegateCommand CancelCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public IDelegateCommand ClearCacheCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string CountryLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string ClearCacheText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string Language
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _language;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Uses string value equality, so setting the same text again raises no notification.
            if(_language == value)
            {
                return;
            }
            _language = value;
            RaisePropertyChanged(nameof(Language));
        }
    }

    public string Localization
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _localization;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if(_localization == value)
            {
                return;
            }
            _localization = value;
            RaisePropertyChanged(nameof(Localization));
        }
    }

    /// <summary>
    /// Set to true only in SaveSettings and never reset, so a caller can read it after the dialog
    /// closes to learn whether the language was changed.
    /// </summary>
    public bool LanguageChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public bool LocalizationChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string LanguageLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public Dictionary<string, string> Languages
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    public IList<DTOLocalizationTranslation> Localizations
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    public string LocalizationLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string ProxyAuthenticationLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public SecureString ProxyPassword
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public IDelegateCommand ProxyPasswordChangedCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string ProxyPasswordLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public string ProxyUserName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _proxyUserName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // This setter raises no PropertyChanged, so the view is not told when the user name
            // changes from code.
            if(_proxyUserName != null && _proxyUserName == value)
            {
                return;
            }
            _proxyUserName = value;
        }
    }

    public string SaveButtonText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public IDelegateCommand SaveCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
    }

    public string UserNameLabelText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Cancel()
    {
        // Nothing is written to the settings manager; edits made in the dialog are dropped.
        DialogResult = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearCache()
    {
        // The returned task is not awaited, so the command returns at once while clearing
        // continues.
        AppContext.Current.ServiceProvider.GetRequiredService<ICacheManager>().ClearAsync();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CanExecuteSaveSettings()
    {
        {
            // Save is enabled on any edit that differs from the stored value, or when the manager
            // reports a needed update or a forced extension download. For example, with no edits
            // but IsUpdatingNecessary true, Save stays enabled so that SaveSettings can set the
            // forced download.
            return
                Language != _settingsManager.Language ||
                Localization != _settingsManager.Localization ||
                ProxyUserName != _settingsManager.ProxyUserName ||
                !SecureStringHelper.IsSecureStringEqualToSecureString(ProxyPassword, _settingsManager.GetDecryptedProxyPassword()) ||
                _settingsManager.IsUpdatingNecessary() ||
                _settingsManager.IsExtensionDownloadForced();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitCommands()
    {
        // The view passes the new password as the command parameter; ProxyPasswordChangedHandler
        // casts it to SecureString.
        ProxyPasswordChangedCommand = new DelegateCommand(ProxyPasswordChangedHandler);
        CancelCommand = new DelegateCommand(Cancel);
        ClearCacheCommand = new DelegateCommand(ClearCache);
        // Only SaveCommand has a can-execute predicate; its enabled state follows
        // CanExecuteSaveSettings.
        SaveCommand = new DelegateCommand(SaveSettings, CanExecuteSaveSettings);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadStrings()
    {
        // The language is read from the stored settings, not from the Language property.
        var language = _settingsManager.Language;
        WindowTitle = _translationManager.GetValue(KeyConstants.KEY_SETTINGS_WINDOW_TITLE, language);
        CountryLabelText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_COUNTRY, language);
        ClearCacheText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_CLEARCACHE, language);
        LanguageLabelText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_LANGUAGE, language);
        UserNameLabelText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_USERNAME, language);
        ProxyPasswordLabelText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_PROXYPASSWORD, language);
        LocalizationLabelText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_LOCALIZATION, language);
        ProxyAuthenticationLabelText = _translationManager.GetValue(1347420217, language);
        SaveButtonText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_SAVE, language);
        CancelButtonText = _translationManager.GetValue(KeyConstants.KEY_SETTINGSWINDOW_CANCEL, language);
        ContentWarningText = _translationManager.GetValue(KeyConstants.KEY_SETTINGS_WINDOW_RESTART_WARNING, language);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ProxyPasswordChangedHandler(object pw)
    {
        // A null parameter sets the password to null; any type other than SecureString makes the
        // cast throw InvalidCastException.
        ProxyPassword = (SecureString)pw;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveSettings()
    {
        // Each value is written only when it differs from the stored one, so the changed flags
        // reflect real changes. For example, if "de" is stored and the user picked "en", the
        // manager receives "en" and LanguageChanged becomes true. If the localization is
        // unchanged, LocalizationChanged stays false.
        if(_settingsManager.Language != Language)
        {
            _settingsManager.Language = Language;
            LanguageChanged = true;
        }
        if(_settingsManager.Localization != Localization)
        {
            _settingsManager.Localization = Localization;
            LocalizationChanged = true;
        }
        // The user name is compared with string equality; assigning null over a stored name counts
        // as a change and is written.
        if(_settingsManager.ProxyUserName != ProxyUserName)
        {
            _settingsManager.ProxyUserName = ProxyUserName;
        }
        // Comparison goes through SecureStringHelper against the decrypted stored password; on a
        // difference, SetProxyPassword receives the SecureString itself.
        if(!SecureStringHelper.IsSecureStringEqualToSecureString(_settingsManager.GetDecryptedProxyPassword(), ProxyPassword))
        {
            _settingsManager.SetProxyPassword(ProxyPassword);
        }
        // The forced-download flag is set before SaveSettings is called, right after the other
        // values are applied.
        if(_settingsManager.IsUpdatingNecessary())
        {
            _settingsManager.ForceExtensionDownload(true);
        }
        // SaveSettings runs once, after all setters. DialogResult is set last, so the dialog
        // closes only after the save call returns.
        _settingsManager.SaveSettings();
        DialogResult = true;
    }
}
