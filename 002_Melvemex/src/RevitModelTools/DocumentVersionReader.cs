using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;

namespace RevitModelTools
{
    // Reads the document version stored in a file.
    public class DocumentVersionReader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Int32 FindPattern(Int32 startIndex, Byte[] searchBlock, Byte[] pattern)
        {
            // The bound is Length minus pattern length with a strict less-than, so a match ending
            // exactly at the last byte is not found.
            for (Int32 index = startIndex; index < searchBlock.Length - pattern.Length; index++)
            {
                Boolean matched = true;
                for (Int32 offset = 0; offset < pattern.Length; offset++)
                {
                    if (searchBlock[index + offset] != pattern[offset])
                    {
                        matched = false;
                        break;
                    }
                }
                if (matched)
                {
                    return index;
                }
            }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadVersion(string path)
        {
            String header = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(239752);
            var headerBytes = Encoding.GetEncoding(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(239770)).GetBytes(header);
            Byte[] fileBytes = File.ReadAllBytes(path);
            var index = FindPattern(0, fileBytes, headerBytes);
            // Index 0 is also treated as not found, so a header at the very start of the file is
            // rejected.
            if (index <= 0)
            {
                string notFoundMessage = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(239790);
                throw new Exception(notFoundMessage + path);
            }
            while (index > 0)
            {
                // Takes up to 8 bytes right after the header as the version text; near the end of
                // the file fewer bytes may come back.
                byte[] versionBytes = fileBytes
                    .Skip(index + headerBytes.Length).Take(8).ToArray();
                String versionText = Encoding.GetEncoding(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(239770)).GetString(versionBytes);
                Int32 version =0;
                // If the text does not parse as an integer, the search moves on to the next
                // occurrence of the header.
                if (Int32.TryParse(versionText, out version))
                {
                    return version;
                }
                index = FindPattern(index + 1, fileBytes, headerBytes);
                // The method throws when no later occurrence parses, so the final return of -1 is
                // reached only if the loop never runs.
                if (index <= 0)
                {
                    var parseFailedMessage = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(239868);
                    throw new Exception(parseFailedMessage + path);
                }
            }
            return -1;
        }
    }
}
