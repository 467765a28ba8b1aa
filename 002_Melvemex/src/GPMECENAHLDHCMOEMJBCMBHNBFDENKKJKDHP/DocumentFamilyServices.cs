using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace GPMECENAHLDHCMOEMJBCMBHNBFDENKKJKDHP
{
    /// <summary>
    /// The files a document's families are written to (the family loader's IUnitConverter, a file provider):
    /// one folder per user under the temporary folder, named after this add-in.
    /// </summary>
    public class AHMCOIENILKBDMLEEKIDAJJGLHHHIMCCCCBG : FMDHMIGEAHECNAGJHPHCKJNKFGFJMJPKPJOB.EJPJOBELEJJNHMPDANELDICGJCHOKLFIBJIA
    {
        /// <summary>The folder is the same for every document; the command setup builds one per document.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AHMCOIENILKBDMLEEKIDAJJGLHHHIMCCCCBG(Document document)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo GetFile(string name)
        {
            DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), typeof(AHMCOIENILKBDMLEEKIDAJJGLHHHIMCCCCBG).Assembly.GetName().Name));
            return new FileInfo(Path.Combine(folder.FullName, name));
        }
    }

    /// <summary>
    /// Finishes a new family document (the family loader's IFamilyGeometryBuilder): it is saved as a family
    /// file named after the family, so the family loads under that name; and finds a loaded family's types.
    /// </summary>
    public class MDNCKABGDHIBDOFINIOKDBKHIOJHCHLCMCEK : FMDHMIGEAHECNAGJHPHCKJNKFGFJMJPKPJOB.GPGCGAPHGCGKNMEEPADMLFALELCILKADJGOJ
    {
        private readonly Document document;
        private readonly AHMCOIENILKBDMLEEKIDAJJGLHHHIMCCCCBG documentSettings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MDNCKABGDHIBDOFINIOKDBKHIOJHCHLCMCEK(Document document, AHMCOIENILKBDMLEEKIDAJJGLHHHIMCCCCBG documentSettings)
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
        public FamilySymbol JGILMNFPDPIJGIOBONGINFLHGNCJNOIJIHHC(Family family, string symbolName)
        {
            return family.GetFamilySymbolIds().Select(id => document.GetElement(id)).OfType<FamilySymbol>().FirstOrDefault(symbol => symbol.Name == symbolName);
        }

        /// <summary>The family's type named after the family, else its first type.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilySymbol PMFFMLNDHPPCOOMMLMEELBIBKLCLFAPDACIP(Family family)
        {
            return family.GetFamilySymbolIds().Select(id => document.GetElement(id)).OfType<FamilySymbol>().OrderByDescending(symbol => symbol.Name == family.Name).FirstOrDefault();
        }
    }
}
