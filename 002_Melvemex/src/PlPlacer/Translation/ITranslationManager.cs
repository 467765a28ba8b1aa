namespace PlPlacer.Translation
{
    /// <summary>
    /// Texts by id in a language, as the dialogs and list items reach them under the registry key.
    /// </summary>
    public interface ITranslationManager
    {
        /// <summary>The text with the given id in the given language.</summary>
        string Translate(int id, string language);

        /// <summary>The text with the given key in the given language.</summary>
        string GetValue(int key, string language);

        /// <summary>The text with the given key in the given language.</summary>
        string GetStringFromDictionary(int key, string language);

        /// <summary>The text with the given id in the current language.</summary>
        string GetDaltavoTranslation(int id);

        /// <summary>The text with the given id in the given language.</summary>
        string GetDaltavoTranslation(int id, string language);
    }
}
