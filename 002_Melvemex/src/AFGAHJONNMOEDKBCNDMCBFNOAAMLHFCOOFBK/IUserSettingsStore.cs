using System;
using System.Security;

namespace AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK
{
    /// <summary>
    /// The add-in's user settings store as the commands, view models and the loader reach it
    /// through the service registry (the readable face of the same store is
    /// PlPlacer.Settings.ISettingsManager; the implementation is Melvemex.PlPlacer.Implementation.MyResources).
    /// </summary>
    public interface IUserSettingsStore : PluginLicensingData
    {
        string Localization { get; }

        string ProxyUserName { get; }

        string Version { get; }

        /// <summary>The stored proxy password, decrypted (GetDecryptedProxyPassword).</summary>
        SecureString GetProxyPassword();

        /// <summary>The web service base address the application context talks to.</summary>
        string BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF();

        /// <summary>Whether the web client may cache answers (the flag the store was built with).</summary>
        bool IsCacheEnabled();

        /// <summary>The settings are incomplete and must be asked for (IsUpdatingNecessary).</summary>
        bool IsSettingsInputRequired();

        /// <summary>The settings dialog was asked for on the next run (IsExtensionDownloadForced).</summary>
        bool IsSettingsWindowRequested();

        /// <summary>Sets or clears the asked-for flag (ForceExtensionDownload).</summary>
        void SetSettingsWindowRequested(bool value);

        /// <summary>Sets the localization (SetLocalization).</summary>
        void SetLocalization(string localization);

        /// <summary>The date of the last communication-channel news seen (GetCommunicationChannelLastUpdatedDate).</summary>
        DateTime GetNewsLastSeenDate();

        /// <summary>Writes the settings to the user's settings file (Save).</summary>
        void WriteSettingsFile();

        /// <summary>Reads the settings again from the user's settings file (Load).</summary>
        void RefreshSettings();
    }
}
