using System.Globalization;
using Melvemex.Shared.General.LanguageSystem;

namespace HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO
{
    /// <summary>
    /// The add-in's text lookups by number or key, over its language text tables
    /// (LanguageSingleton): the current language, a text in the current or a given language with
    /// its arguments, and a text by key with a fallback when the key is unknown.
    /// </summary>
    public static class ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG
    {
        /// <summary>The language the texts are shown in: the tables' current one, else the user's UI language.</summary>
        public static string HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB()
        {
            string language = LanguageSingleton.GetInstance().LanguageCurrent;
            return string.IsNullOrEmpty(language) ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : language;
        }

        /// <summary>The text with the given number in the current language, with its arguments.</summary>
        public static string GetText(int id, params object[] arguments) =>
            FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), id, arguments);

        /// <summary>The text with the given number in the given language, with its arguments.</summary>
        public static string FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(string language, int id, params object[] arguments)
        {
            string text = null;
            string error = null;
            object[] a = arguments ?? new object[0];
            LanguageSingleton.GetInstance().BuildMessageByLanguage(language, ref text, id,
                a.Length > 0 ? a[0] : null, a.Length > 1 ? a[1] : null, a.Length > 2 ? a[2] : null,
                a.Length > 3 ? a[3] : null, a.Length > 4 ? a[4] : null, ref error);
            return text;
        }

        /// <summary>The text with the given key in the current language; the fallback when the key is unknown.</summary>
        public static string GetTextByKey(string fallbackValue, string key)
        {
            string text = null;
            string error = null;
            return LanguageSingleton.GetInstance().LoadStringByLanguageAndKey(HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), key, ref text, ref error)
                ? text
                : fallbackValue;
        }
    }
}
