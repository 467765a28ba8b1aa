using Melvemex.Shared.General.LanguageSystem;

namespace Melvemex.UIPlPlacer.Shared.DL
{
    /// <summary>Language of the client's resource texts.</summary>
    public static class WingsResourceManager
    {
        /// <summary>Makes the language code the one the language texts are read in from now on.</summary>
        public static void ReloadCurrentLanguageCode(string languageCode)
        {
            LanguageSingleton.GetInstance().LanguageCurrent = languageCode;
        }
    }
}
