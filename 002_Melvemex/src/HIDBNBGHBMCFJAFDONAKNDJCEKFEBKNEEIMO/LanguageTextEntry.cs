namespace HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO
{
    /// <summary>
    /// The text entry a lookup by name returns (ILanguageProvider.GetTextEntry). The same entry is the
    /// TextEntry of Localization.LanguageManager.GetEntry and the LanguageInfo of Melvemex.LanguageSystem.Language,
    /// which name it through a using alias. No built caller reads a member of it.
    /// </summary>
    public sealed class LanguageTextEntry
    {
    }
}
