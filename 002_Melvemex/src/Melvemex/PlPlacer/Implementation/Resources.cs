using System;
using System.Security;
using Log = Melvemex.Core.Runtime.Log;

namespace Melvemex.PlPlacer.Implementation
{
    /// <summary>The add-in's loadable resources; MyResources keeps the user's settings in them.</summary>
    public abstract class Resources
    {
    }

    /// <summary>What provides the user's settings (MyResources).</summary>
    public interface ISettingsProvider
    {
    }

    /// <summary>The current language of the add-in's texts (Localization.LanguageManager's language code).</summary>
    internal sealed class LanguageManager
    {
        public static LanguageManager Instance { get; } = new LanguageManager();

        public string GetLanguage() => global::Localization.LanguageManager.LanguageCode;

        public void SetLanguage(string language) => global::Localization.LanguageManager.LanguageCode = language;
    }

    /// <summary>Switches the localized texts: the open windows are told to refresh them (Melvemex.Language.Manager).</summary>
    internal sealed class LocalizationManager
    {
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        public void ChangeLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                throw new ArgumentNullException(nameof(language));
            }

            Melvemex.Language.Manager.Update();
        }
    }

    /// <summary>The add-in's key/value settings.</summary>
    internal sealed class ConfigurationHelper
    {
        public static ConfigurationHelper Instance { get; } = new ConfigurationHelper();

        public global::PlPlacer.Common.KeyValueSettings GetSettings() => global::PlPlacer.Common.KeyValueSettings.GetInstance();
    }

    /// <summary>The proxy credentials every web request of the add-in uses (WebProxyHelper's defaults).</summary>
    internal sealed class ProxyManager
    {
        public static ProxyManager Instance { get; } = new ProxyManager();

        public void SetData(string userName, SecureString password) => global::PlPlacer.Network.WebProxyHelper.SetDefaultProxyCredentials(userName, password);
    }

    /// <summary>Failures go to the add-in's log, under the code given.</summary>
    internal sealed class ExceptionLogger
    {
        public static ExceptionLogger Instance { get; } = new ExceptionLogger();

        public void Log(string code, Exception exception) => Melvemex.Core.Runtime.Log.Error(code, exception);
    }

    /// <summary>The add-in's log.</summary>
    internal sealed class Logger
    {
        public static Logger Instance { get; } = new Logger();

        public void Warning(string source, string message) => Log.Warn(source, message);
    }
}
