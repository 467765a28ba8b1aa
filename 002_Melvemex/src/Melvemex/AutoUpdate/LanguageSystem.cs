using BuildGrindLibMain.Helper;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// The update check's texts by code; the same text table the update dialog reads through
    /// TLanguage.
    /// </summary>
    internal static class LanguageSystem
    {
        public static string GetCurrentLanguage() => TLanguage.GetLanguageCode();

        public static string GetText(string language, int code) => TLanguage.Term(language, code);
    }
}
