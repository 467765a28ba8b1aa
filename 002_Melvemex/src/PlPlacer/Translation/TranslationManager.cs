using Melvemex.Shared.General.LanguageSystem;

namespace PlPlacer.Translation
{
    /// <summary>
    /// Texts by id from the add-in's language text tables (LanguageSingleton), in the language asked
    /// for or, without one, in the tables' current language.
    /// </summary>
    public class TranslationManager : ITranslationManager
    {
        public string Translate(int id, string language) =>
            LanguageSingleton.GetInstance().LoadStringByLanguageAndCode(language, id);

        public string GetValue(int key, string language) => Translate(key, language);

        public string GetStringFromDictionary(int key, string language) => Translate(key, language);

        public string GetDaltavoTranslation(int id) => Translate(id, LanguageSingleton.GetInstance().LanguageCurrent);

        public string GetDaltavoTranslation(int id, string language) => Translate(id, language);
    }
}
