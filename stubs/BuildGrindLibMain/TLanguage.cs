// Stand-in for the vendor library BuildGrindLibMain (not served; only its language helper is called, by the update
// dialog's view model). Its texts by code are the add-in's language texts, so this asks the language text stand-in
// (stubs/LanguageTexts): nothing is decoded, a text is the placeholder built from its code alone.
using System.Globalization;
using Melvemex.Shared.General.LanguageSystem;

namespace BuildGrindLibMain.Helper
{
    internal static class TLanguage
    {
        /// <summary>Language the add-in's texts are shown in (the UI culture when none is set).</summary>
        public static string GetLanguageCode()
        {
            string language = LanguageSingleton.GetInstance().LanguageCurrent;
            return string.IsNullOrEmpty(language) ? CultureInfo.CurrentUICulture.Name : language;
        }

        public static string Term(string languageCode, int code)
        {
            string text = null;
            return LanguageSingleton.GetInstance().LoadStringByCode(code, ref text) ? text : code.ToString(CultureInfo.InvariantCulture);
        }
    }
}
