// Stand-in for the CB* framework of the host program the menu provider (PlanLegendary/Clash/Abstract/
// PlPlacerElementProvider.cs) plugs into: its object registry, application context, user, configuration,
// language access, texts, update manager, message box and error log. The host is not in the tree and no
// package serves it; only the members the provider calls are here. The host (or a test) registers the
// objects the provider resolves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melvemex.AutoUpdate;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.Revit.Services
{
    /// <summary>The host's registry of shared objects, one per type.</summary>
    public static class ObjectManager
    {
        private static readonly Dictionary<Type, object> Objects = new Dictionary<Type, object>();

        public static void Register<T>(T instance) => Objects[typeof(T)] = instance;

        public static T Resolve<T>() => Objects.TryGetValue(typeof(T), out object instance)
            ? (T)instance
            : throw new InvalidOperationException(typeof(T).Name + " is not registered with the host.");
    }

    /// <summary>Makes sure the host's application context is set up before a provider runs.</summary>
    public static class ApplicationContext
    {
        /// <summary>The stand-in has no context of its own to set up.</summary>
        public static void EnsureInitialized() { }
    }

    /// <summary>The host's texts by number, in the language of its language access.</summary>
    public static class LanguageCodeAccess
    {
        public static string TranslateText(int id) => ObjectManager.Resolve<Melvemex.BL.Analytics.LogManager.CBMelvemexInfo.CBMelvemexInfo>()
            .GetLanguageSentence(id, ObjectManager.Resolve<Melvemex.BL.Entities.CBLanguageCodeAccess>().Language);
    }

    /// <summary>What the host knows of a menu provider (the host resolves the provider it registered under this type).</summary>
    public interface AbstractPlPlacerElementProvider
    {
        string MenuItemsAction { get; }
    }
}

namespace Melvemex.BL.Analytics.LogManager
{
    /// <summary>The host's error log (written to the add-in's log).</summary>
    public static class CBLogManager
    {
        public static void RegisterApplicationError(string action, Exception exception) =>
            Melvemex.Logging.LogWriter.Write(action, Melvemex.Logger.LogMessages.ERROR_FOUND, exception.ToString());
    }
}

namespace Melvemex.BL.Analytics.LogManager.CBMelvemexInfo
{
    /// <summary>The host's texts: sentences by number and language (code "number.language", or "number" for any language), as set.</summary>
    public class CBMelvemexInfo
    {
        private List<DTOLocalizationTranslation> resources = new List<DTOLocalizationTranslation>();

        public void SetLanguageResources(List<DTOLocalizationTranslation> translations) => resources = translations;

        /// <summary>The stand-in's texts are only those set, so there is nothing to fetch or reload.</summary>
        public void UpdateTranslatedLocalizations() { }

        public void ReloadLocalizations() { }

        public string GetLanguageSentence(int id, string language, params object[] args)
        {
            var item = resources.FirstOrDefault(r => r.Code == id + "." + language) ?? resources.FirstOrDefault(r => r.Code == id.ToString());
            return item == null ? id.ToString() : string.Format(item.Translation, args);
        }
    }
}

namespace Melvemex.BL.Entities
{
    /// <summary>The signed-in user of the host and the services (marbles) it may use, by service group.</summary>
    public class CBUser
    {
        public Dictionary<string, List<KeyValuePair<string, string>>> Marbles { get; } = new Dictionary<string, List<KeyValuePair<string, string>>>();

        public List<KeyValuePair<string, string>> GetAvailableMarbles(string group) => Marbles.TryGetValue(group, out var marbles) ? marbles : null;
    }

    public class CBLanguageCodeAccess
    {
        public string Language { get; set; }
    }

    public class CBConfig
    {
        public string AppName { get; set; }
    }
}

namespace Melvemex.BL.FreeUsage
{
    /// <summary>The host's update check; its status is what the host last found.</summary>
    public class CBUpdateManager
    {
        public UpdateStatus Status { get; set; } = UpdateStatus.CheckNotStarted;

        public UpdateStatus GetUpdateInformation() => Status;
    }
}

namespace Melvemex.Apps.ProductExport.Interfaces
{
    public class CBMessageBox
    {
        public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image) => MessageBox.Show(text, caption, button, image);
    }
}
