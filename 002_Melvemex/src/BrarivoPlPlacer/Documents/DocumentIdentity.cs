using Autodesk.Revit.DB;

namespace BrarivoPlPlacer.Documents
{
    /// <summary>Names the file a document comes from, so settings can be kept per file.</summary>
    public class DocumentIdentity
    {
        private readonly Document document;

        public DocumentIdentity(Document document)
        {
            this.document = document;
        }

        /// <summary>The document's path, or its title while it has not been saved.</summary>
        public string GetFileId() => string.IsNullOrEmpty(document.PathName) ? document.Title : document.PathName;
    }
}
