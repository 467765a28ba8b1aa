// Stand-in for the shared language manager of the placer modules, Melvemex.Shared.General.BusinessLayer.Configuration
// .BLLanguageManager (outside code; the modules' language files are not in the tree). Nothing is decoded: a text
// asked for by its id is the placeholder built from the id alone (LanguageSingleton.LoadString), whatever the module;
// the localisation language is the one the language singleton is set to; the languages offered are the ones the tree
// itself names (Melvemex.LanguageSystem.EOutputLanguage, keyed by their codes such as "DE_DE").
using System;
using System.Collections.Generic;
using Melvemex.LanguageSystem;
using Melvemex.Shared.General.LanguageSystem;

namespace Melvemex.Shared.General.BusinessLayer.Configuration
{
    internal sealed class BLLanguageManager
    {
        public string GetById(string module, int id) => LanguageSingleton.LoadString(id);

        public string GetLocalisationLanguage(string module) => LanguageSingleton.GetInstance().LanguageCurrent;

        public Dictionary<string, EOutputLanguage> GetLanguages(string module)
        {
            var languages = new Dictionary<string, EOutputLanguage>();
            foreach (EOutputLanguage language in Enum.GetValues(typeof(EOutputLanguage)))
            {
                if (language != EOutputLanguage.Undefinded)
                {
                    languages.Add(language.ToString(), language);
                }
            }
            return languages;
        }
    }
}
