using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace DocumentFamilies
{
    /// <summary>
    /// The files a document's families are written to (the family loader's IUnitConverter, a file provider):
    /// one folder per user under the temporary folder, named after this add-in.
    /// </summary>
    public class TemporaryFamilyFileProvider : FamilyLoadingServices.IFamilyFileProvider
    {
        /// <summary>The folder is the same for every document; the command setup builds one per document.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TemporaryFamilyFileProvider(Document document)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo GetFile(string name)
        {
            DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), typeof(TemporaryFamilyFileProvider).Assembly.GetName().Name));
            return new FileInfo(Path.Combine(folder.FullName, name));
        }
    }

    /// <summary>
    /// Finishes a new family document (the family loader's IFamilyGeometryBuilder): it is saved as a family
    /// file named after the family, so the family loads under that name; and finds a loaded family's types.
    /// </summary>
    public class DocumentFamilyServices : FamilyLoadingServices.IFamilyContentBuilder
    {
        private readonly Document document;
        private readonly TemporaryFamilyFileProvider documentSettings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DocumentFamilyServices(Document document, TemporaryFamilyFileProvider documentSettings)
        {
            this.document = document;
            this.documentSettings = documentSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddContent(string familyName, Document familyDocument)
        {
            familyDocument.SaveAs(documentSettings.GetFile(Path.ChangeExtension(familyName, "rfa")).FullName, new SaveAsOptions { OverwriteExistingFile = true });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilySymbol FindSymbol(Family family, string symbolName)
        {
            return family.GetFamilySymbolIds().Select(id => document.GetElement(id)).OfType<FamilySymbol>().FirstOrDefault(symbol => symbol.Name == symbolName);
        }

        /// <summary>The family's type named after the family, else its first type.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilySymbol FindDefaultSymbol(Family family)
        {
            return family.GetFamilySymbolIds().Select(id => document.GetElement(id)).OfType<FamilySymbol>().OrderByDescending(symbol => symbol.Name == family.Name).FirstOrDefault();
        }
    }
}
