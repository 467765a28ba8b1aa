// Stand-in for the language text service behind Melvemex.LanguageSystem.Language (namespace LanguageServices:
// LanguageManager.Instance() and the catalogue of supported languages, LanguageCatalog; outside code, and the
// language text tables are not in the tree). Nothing is decoded: a text asked for by its id is the placeholder
// built from the id alone, with the given parameters after it (as LanguageSingleton.LoadString gives it); texts
// and ids asked for by key are not available, so those lookups report "not found". The catalogue holds the
// languages the tree itself names (Melvemex.LanguageSystem.EOutputLanguage, e.g. "DE_DE", also written "DE-DE").
using System;
using Melvemex.LanguageSystem;
using Melvemex.Shared.General.LanguageSystem;
using LanguageInfo = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry;

namespace LanguageServices
{
    internal sealed class LanguageManager
    {
        private static readonly LanguageManager Shared = new LanguageManager();

        public static LanguageManager Instance() => Shared;

        /// <summary>The table from keys to ids is not available: no key is known.</summary>
        public int GetLanguageId(string key) => -1;

        public bool TryGetLanguageId(string key, ref int id) => false;

        public LanguageInfo GetLanguage(string key) => null;

        public string Localize(int identifier, string language, bool combine) => LanguageSingleton.LoadString(identifier);

        public string Localize(int identifier, string language, bool combine, object[] parameters) =>
            LanguageSingleton.LoadString(identifier, parameters);

        /// <summary>Free text is translated through the key table, which is not available: the result is empty.</summary>
        public string Localize(string text, string language, bool combine) => string.Empty;
    }

    internal static class LanguageCatalog
    {
        /// <summary>The code as the catalogue knows it, or null when it is not a supported language.</summary>
        public static string Find(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            string name = code.Replace('-', '_');
            foreach (string known in Enum.GetNames(typeof(EOutputLanguage)))
            {
                if (known != EOutputLanguage.Undefinded.ToString() && string.Equals(known, name, StringComparison.OrdinalIgnoreCase))
                {
                    return code;
                }
            }
            return null;
        }
    }
}
