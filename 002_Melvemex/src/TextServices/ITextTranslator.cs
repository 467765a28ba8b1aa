namespace TextServices
{
    /// <summary>
    /// The translator the commands and view models resolve from the service registry
    /// (implemented by Melvemex.PlPlacer.Shared.Translation.TranslationProvider).
    /// </summary>
    public interface ITextTranslator
    {
        /// <summary>The text with the given id in the given language.</summary>
        string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(int id, string language);

        /// <summary>The text with the given id in the given language, its placeholders filled with the arguments.</summary>
        string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(int id, string language, object[] args);
    }
}
