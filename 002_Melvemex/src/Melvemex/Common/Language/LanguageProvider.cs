namespace Melvemex.Common.Language
{
    /// <summary>
    /// Text lookup by key for the view models: the current language's text for the key, or the
    /// given text when the language has none.
    /// </summary>
    public static class LanguageProvider
    {
        public static string Translation(string key, string defaultText)
        {
            string text = null;
            return Localization.LanguageManager.TranslateKey(key, ref text) && text != null ? text : defaultText;
        }
    }
}
