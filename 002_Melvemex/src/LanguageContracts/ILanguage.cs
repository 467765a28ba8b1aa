using LanguageInfo = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry;

namespace LanguageContracts
{
    /// <summary>
    /// A language the texts are looked up in. Implemented by Melvemex.LanguageSystem.Language and called through
    /// the static Localization.LanguageManager, which forwards each of its lookups to the current one.
    /// HIDBNBGH….ILanguageProvider is the same contract under other member names (26 members, one to one by signature).
    /// </summary>
    public interface ILanguage
    {
        string CurrentLanguage { get; set; }
        int GetLanguageId(string preferedLanguage);
        LanguageInfo GetLanguage(string preferedLanguage);
        bool TryGetLanguageId(string preferedLanguage, ref int language);
        bool LocalizeIdentifier(int identifier, ref string localizedText);
        bool LocalizeIdentifier(int identifier, bool combine, ref string localizedText);
        bool LocalizeText(string allText, ref string localizedText);
        bool LocalizeText(string allText, bool combine, ref string localizedText);
        string LocalizeText(string allText);
        bool Localize(string language, int identifier, ref string text);
        bool Localize(string language, int identifier, bool combine, ref string text);
        string Localize(string language, int identifier);
        string Localize(string language, int identifier, params object[] parameters);
        string LocalizeIdentifierWithParameters(string language, int identifier, bool combine);
        string LocalizeIdentifierWithParameters(string language, int identifier, bool combine, params object[] parameters);
        bool LocalizeText(string language, string allText, ref string text);
        bool LocalizeText(string language, string allText, bool combine, ref string text);
        string LocalizeText(string language, string allText);
        string LocalizeTextSafe(string language, string allText, bool combine);
        string LocalizeIdentifier(int identifier, bool combine);
        string LocalizeIdentifier(int identifier, bool combine, params object[] parameters);
        string LocalizeIdentifier(int identifier, bool combine, object parameter1);
        string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2);
        string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3);
        string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3, object parameter4);
        string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3, object parameter4, object parameter5);
    }
}
