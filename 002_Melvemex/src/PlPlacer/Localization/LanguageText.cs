using BuildGrindLibMain.Helper;

namespace PlPlacer.Localization
{
    /// <summary>
    /// Texts by code in the current language (AuthorizationHandler's message for a rejected token);
    /// the same text table Melvemex.AutoUpdate.LanguageSystem reads through TLanguage.
    /// </summary>
    internal static class LanguageText
    {
        public static string GetCurrentLanguage() => TLanguage.GetLanguageCode();

        public static string Get(string language, int code) => TLanguage.Term(language, code);
    }
}
