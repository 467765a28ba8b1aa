using System;
using System.Collections.Generic;
using System.Security;

namespace PlPlacer.Settings
{
    /// <summary>
    /// The add-in's user settings store as the dialogs and list items reach it under the registry
    /// key (the same store as AFGAHJON….IUserSettingsStore, implemented by Melvemex.PlPlacer.Implementation.MyResources).
    /// </summary>
    public interface ISettingsManager
    {
        /// <summary>Language codes the add-in offers, with their display names.</summary>
        Dictionary<string, string> Languages { get; }

        string Language { get; set; }

        string Localization { get; set; }

        string ProxyUserName { get; set; }

        string Version { get; }

        SecureString GetDecryptedProxyPassword();

        void SetProxyPassword(SecureString password);

        bool IsUpdatingNecessary();

        bool IsExtensionDownloadForced();

        void ForceExtensionDownload(bool value);

        bool GetIsFirstApplicationRun();

        DateTime GetCommunicationChannelLastUpdatedDate();

        void SetCommunicationChannelLastUpdatedDate(DateTime date);

        void Save();

        void SaveSettings();
    }
}
