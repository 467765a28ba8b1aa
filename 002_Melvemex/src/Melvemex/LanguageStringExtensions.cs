namespace Melvemex
{
    /// <summary>
    /// Text of a language key in the current language; a key without a text stays as it is.
    /// </summary>
    public static class LanguageStringExtensions
    {
        public static string LanguageString(this string key)
        {
            string text = null;
            return Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByKey(key, ref text) && !string.IsNullOrEmpty(text) ? text : key;
        }
    }
}
