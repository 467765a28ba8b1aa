using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Autodesk.Revit.DB;

namespace PlPlacer.Download
{
    /// <summary>The store of downloaded family files (PlPlacer.Placement.FamilyFileStore).</summary>
    public interface IFamilyFileStore
    {
        bool EnsureFile(string fileName, string folderName, string checksum);

        void ClearCache();

        string GetCacheFolder();

        /// <summary>The folder of the manufacturers' family templates, one folder per module.</summary>
        string GetTemplateFolder();
    }

    /// <summary>Downloads the named family files of a folder as one package.</summary>
    public interface IFamilyDownloader
    {
        DownloadedPackage Download(IList<string> fileNames, string folderName);
    }

    /// <summary>A downloaded package: its name and its bytes (a zip archive).</summary>
    public class DownloadedPackage
    {
        private readonly byte[] data;

        public DownloadedPackage(string name, byte[] data)
        {
            Name = name;
            this.data = data;
        }

        public string Name { get; }

        public byte[] GetData() => data;
    }

    public static class PackageExtractor
    {
        /// <summary>
        /// Unpacks the package's archive into the target folder, over files already there; false
        /// when the package holds nothing.
        /// </summary>
        public static bool Extract(byte[] data, string targetFolder, string packageName)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            using (ZipArchive archive = new ZipArchive(new MemoryStream(data)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.Combine(targetFolder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    if (entry.Name.Length > 0)
                    {
                        entry.ExtractToFile(path, true);
                    }
                }
                return archive.Entries.Count > 0;
            }
        }
    }
}

namespace PlPlacer.Documents
{
    /// <summary>Opens a family document from the family file store.</summary>
    public interface IFamilyDocumentLoader
    {
        Document OpenFamilyDocument(string fileName, string folderName, string checksum);
    }

    /// <summary>The family documents opened from the store; emptied when the store is cleared.</summary>
    public interface IFamilyDocumentRegistry
    {
        void Reset();
    }

    /// <summary>
    /// The family documents opened from the store. The document loader opens them without recording
    /// them here, so the registry holds none and a reset leaves it empty.
    /// </summary>
    public class FamilyDocumentRegistry : IFamilyDocumentRegistry
    {
        public void Reset()
        {
        }
    }
}
