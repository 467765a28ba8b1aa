using System;
using System.Collections.Generic;
using System.Security;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Apps.PresentationFramework.Settings;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using PlPlacer.Settings;
using Melvemex.ULPlPlacerSystem.Vendor;
using PlPlacer.Translation;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The client dialogs' view models (UIPlPlacer): the settings and about dialogs.</summary>
    [Collection("ServiceRegistry")]
    public class UIPlPlacerTests
    {
        private sealed class Settings : ISettingsManager
        {
            public Dictionary<string, string> Languages { get; } = new Dictionary<string, string> { { "de-DE", "Deutsch" }, { "en-GB", "English" } };
            public string Language { get; set; } = "de-DE";
            public string Localization { get; set; } = "DE";
            public string ProxyUserName { get; set; } = "proxy";
            public string Version => "1.0";
            public SecureString Password = new SecureString();
            public bool UpdatingNecessary;
            public bool ExtensionDownloadForced;
            public int Saves;

            public SecureString GetDecryptedProxyPassword() => Password;
            public void SetProxyPassword(SecureString password) => Password = password;
            public bool IsUpdatingNecessary() => UpdatingNecessary;
            public bool IsExtensionDownloadForced() => ExtensionDownloadForced;
            public void ForceExtensionDownload(bool value) => ExtensionDownloadForced = value;
            public bool GetIsFirstApplicationRun() => false;
            public DateTime GetCommunicationChannelLastUpdatedDate() => DateTime.MinValue;
            public void SetCommunicationChannelLastUpdatedDate(DateTime date) { }
            public void Save() => Saves++;
            public void SaveSettings() => Saves++;
        }

        private sealed class Texts : ITranslationManager
        {
            public string Translate(int id, string language) => id + "/" + language;
            public string GetValue(int key, string language) => key + "/" + language;
            public string GetStringFromDictionary(int key, string language) => key + "/" + language;
            public string GetDaltavoTranslation(int id) => id.ToString();
            public string GetDaltavoTranslation(int id, string language) => id + "/" + language;
        }

        private static SettingsViewModel OpenSettings(Settings settings)
        {
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ISettingsManager), settings);
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ITranslationManager), new Texts());
            return new SettingsViewModel(new List<DTOLocalizationTranslation>());
        }

        [Fact]
        public void SettingsDialogCanSaveOnlyAfterAnEdit()
        {
            var dialog = OpenSettings(new Settings());

            Assert.False(dialog.SaveCommand.CanExecute(null));
            Assert.Null(dialog.Localizations);
            Assert.Equal(PPStrings.PP_SETTINGS + "/de-DE", dialog.WindowTitle);

            dialog.Localization = "AT";

            Assert.True(dialog.SaveCommand.CanExecute(null));
        }

        [Fact]
        public void SettingsDialogSavesOnlyWhatChangedAndReportsIt()
        {
            var settings = new Settings();
            var dialog = OpenSettings(settings);

            dialog.Language = "en-GB";
            dialog.SaveCommand.Execute(null);

            Assert.Equal("en-GB", settings.Language);
            Assert.True(dialog.LanguageChanged);
            Assert.False(dialog.LocalizationChanged);
            Assert.False(settings.ExtensionDownloadForced);
            Assert.Equal(1, settings.Saves);
            Assert.True(dialog.DialogResult);
        }

        [Fact]
        public void IncompleteSettingsCanBeSavedUnchangedAndForceTheDownload()
        {
            var settings = new Settings { UpdatingNecessary = true };
            var dialog = OpenSettings(settings);

            Assert.True(dialog.SaveCommand.CanExecute(null));
            dialog.SaveCommand.Execute(null);

            Assert.True(settings.ExtensionDownloadForced);
            Assert.False(dialog.LanguageChanged);
        }
        private sealed class AppSettings : IAppSettingsManager
        {
            public string Language => "de-DE";
            public string Version => "1.2";
        }

        private sealed class Environment : IAppEnvironment
        {
            public bool Debug;
            public string AppName => "App";
            public bool IsDebugModeActive() => Debug;
        }

        private sealed class Store : IUserSettingsStore
        {
            public string Address;
            public string Language => "de-DE";
            public string Localization => "DE";
            public string ProxyUserName => null;
            public string Version => "1.2";
            public string PluginFolder() => null;
            public SecureString GetProxyPassword() => null;
            public string BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF() => Address;
            public bool IsCacheEnabled() => false;
            public bool IsSettingsInputRequired() => false;
            public bool IsSettingsWindowRequested() => false;
            public void SetSettingsWindowRequested(bool value) { }
            public void SetLocalization(string localization) { }
            public DateTime GetNewsLastSeenDate() => DateTime.MinValue;
            public void WriteSettingsFile() { }
            public void RefreshSettings() { }
        }

        private static AboutViewModel OpenAbout(string serviceAddress, bool debug)
        {
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(IAppSettingsManager), new AppSettings());
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(ITranslationManager), new Texts());
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(IAppEnvironment), new Environment { Debug = debug });
            ServiceRegistry.Instance().Register(ContainerKeys.Default, typeof(IUserSettingsStore), new Store { Address = serviceAddress });
            return new AboutViewModel();
        }

        [Fact]
        public void AboutShowsTheServiceOnlyWhenItIsNotTheDefaultOne()
        {
            // The default service is the text 1003730546 (the fake translator gives "1003730546").
            var atDefault = OpenAbout("1003730546", false);
            var elsewhere = OpenAbout("https://test.example/", false);

            Assert.Equal(string.Empty, atDefault.ServerConnection);
            Assert.False(atDefault.ServerConnectionVisibility);
            Assert.Equal("https://test.example/", elsewhere.ServerConnection);
            Assert.True(elsewhere.ServerConnectionVisibility);
        }

        [Fact]
        public void AboutMarksTheVersionInDebugMode()
        {
            Assert.Equal("- 1.2 - DEVELOP", OpenAbout("x", true).Version);
            Assert.Equal("- 1.2", OpenAbout("x", false).Version);
        }
    }
}
