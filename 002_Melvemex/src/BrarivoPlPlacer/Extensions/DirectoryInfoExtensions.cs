/*
 * Builds DirectoryInfo and FileInfo objects for paths under a given directory by combining its
 * full path with a name; nothing touches the disk, so the results may point to entries that do not
 * exist.
 */
using System.IO;

namespace BrarivoPlPlacer.Extensions
{
    public static class DirectoryInfoExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DirectoryInfo GetSubDirectory(this DirectoryInfo directory, string name)
        {
            // If name is rooted, Path.Combine returns it unchanged, so the result need not lie
            // under directory.
            var m_SbDrctr = new DirectoryInfo(Path.Combine(directory.FullName, name));
            return m_SbDrctr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FileInfo GetFile(this DirectoryInfo directory, string fileName)
        {
            var m_FlInf = new FileInfo(Path.Combine(directory.FullName, fileName));
            return m_FlInf;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FileInfo GetFile(this DirectoryInfo directory, string fileName, string extension)
        {
            // A dot is inserted before the extension, so pass it without one: "report" and "txt"
            // give report.txt.
            var m_FlNm = Path.Combine(directory.FullName, fileName + "." + extension);
            var m_FlInf = new FileInfo(m_FlNm);
            return m_FlInf;
        }
    }
}
