/*
 * Returns a file's name with only its last extension removed, e.g. archive.tar.gz gives
 * archive.tar.
 */
using System;
using System.IO;

namespace BrarivoPlPlacer.Extensions
{
    public static class FileNameExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static String GetNameWithoutExtension(this FileInfo file)
        {
            var m_FlNm = Path.GetFileNameWithoutExtension(file.Name);
            return m_FlNm;
        }        
    }
}
