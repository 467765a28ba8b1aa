using System.IO;

namespace LookupTableStorage
{
    /// <summary>
    /// Gives the file a lookup table (size table) is written to before it is imported into a
    /// family (Melvemex.Placer.Revit.Business.FamilyParametersWriter).
    /// </summary>
    public interface IFileProvider
    {
        /// <summary>The file with the given name in the provider's folder; it need not exist yet.</summary>
        FileInfo GetFile(string name);
    }
}
