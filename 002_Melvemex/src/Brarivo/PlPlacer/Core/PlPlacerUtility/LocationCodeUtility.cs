/*
 * Packs a two-character code and a 16-bit number into one int and unpacks them again. The low byte
 * of each character fills bits 24–31 and 16–23, and the number fills bits 0–15. TryEncryptCode
 * only normalises a string to its first two characters in upper case.
 */
using System;
using System.Linq;

namespace Brarivo.PlPlacer.Core.PlPlacerUtility
{
    public static class LocationCodeUtility
    {
        public static int EncryptCode(string v1, int v2)
        {
            if (string.IsNullOrWhiteSpace(v1))
            {
                throw new ArgumentNullException("v1");
            }

            if (v1.Trim().Length > 2)
            {
                throw new ArgumentOutOfRangeException("v1");
            }

            if (v2 < 0)
            {
                throw new ArgumentOutOfRangeException("v2");
            }
#pragma warning disable
            // Example: "AB" and 7 give 0x41420007. A v2 above 0xFFFF loses its high bits.
            return ((v1.ElementAt(0) & 0xff) << 24) | ((v1.ElementAt(1) & 0xff) << 16) | (v2 & 0xFFFF);
        }

        public static bool TryEncryptCode(string v1, out string v2)
        {
            if (!string.IsNullOrWhiteSpace(v1) && v1.Length > 1)
            {
                v2 = v1.Substring(0, 2).ToUpper();

                // True unless both leading characters are white space.
                return !string.IsNullOrWhiteSpace(v2);
            }
            else
            {
                v2 = string.Empty;

                return false;
            }
        }

        public static string EncryptCode(int v1)
        {
            if (v1 <= 0)
            {
                throw new ArgumentOutOfRangeException("v1");
            }

            // Reads back the top two bytes, e.g. 0x41420007 gives 'A' and 'B'. The result is
            // upper-cased, so a lower-case code does not round-trip unchanged.
            char v2 = (char)((v1 & 0xff000000) >> 24);

            char v3 = (char)((v1 & 0xff0000) >> 16);

            return string.Format("{0}{1}", v2, v3).ToUpper();
        }

        public static bool TryDecryptCode(int v1, out string v2, out int v3)
        {
            char v4 = (char)((v1 & 0xff000000) >> 24);

            char v5 = (char)((v1 & 0xff0000) >> 16);

            v2 = string.Format("{0}{1}", v4, v5).ToUpper();

            v3 = v1 & 0xFFFF;

            // Success needs a non-blank code and a nonzero 16-bit number, so a code packed with
            // number 0 reports false.
            return !string.IsNullOrWhiteSpace(v2) && v3 > 0;
        }
    }
}
