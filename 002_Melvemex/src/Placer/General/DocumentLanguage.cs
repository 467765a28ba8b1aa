using Autodesk.Revit.DB;
using Melvemex.Shared.General.LanguageSystem;

namespace Placer.General
{
    /// <summary>
    /// The language the texts for a document are loaded in (ViewExtensions looks up the
    /// sub-discipline parameter name in it). Nothing in the tree stores a language per document, so
    /// it is the language the language system currently loads.
    /// </summary>
    internal sealed class DocumentLanguage
    {
        private readonly Document document;

        public DocumentLanguage(Document document)
        {
            this.document = document;
        }

        /// <summary>The language code (such as "DE_DE") for the document.</summary>
        public string GetLanguageCode()
        {
            return LanguageSingleton.GetInstance().LanguageCurrent;
        }
    }
}
