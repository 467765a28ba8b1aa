/*
 * Formats a DateTime as an invariant-culture timestamp with date, time, milliseconds and UTC
 * offset, and parses that same pattern back; both methods share one format string, so they must
 * change together.
 */
using System;
using System.Globalization;

namespace BrarivoPlPlacer.CoreExtensions
{
    public class DateTimeConverter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToTimestampString(System.DateTime dateTime)
        {
            return dateTime.ToString("yyy-MM-dd'T'HH:mm:ss.fffzzz", System.Globalization.CultureInfo.InvariantCulture);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.DateTime ParseTimestamp(string text)
        {
            // ParseExact throws FormatException on any text that does not match the pattern
            // exactly.
            return System.DateTime.ParseExact(text, "yyy-MM-dd'T'HH:mm:ss.fffzzz", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
        }
    }
}
