using System.IO;

namespace PlPlacer.Extensions
{
    /// <summary>Files of a cache folder by name (ResourceFileSystem); the file need not exist.</summary>
    internal static class DirectoryExtensions
    {
        public static FileInfo GetFile(DirectoryInfo directory, string name)
        {
            return new FileInfo(Path.Combine(directory.FullName, name));
        }

        public static FileInfo GetFile(DirectoryInfo directory, string name, string extension)
        {
            return GetFile(directory, name + extension);
        }
    }
}
