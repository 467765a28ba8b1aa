using System;
using System.Globalization;

namespace PlPlacer.Common
{
    /// <summary>The argument check and number format the curve-type provider uses.</summary>
    internal static class Helpers
    {
        /// <summary>Null throws ArgumentNullException, an empty text ArgumentException (the check of ArgumentGuards.Guard).</summary>
        public static void EnsureNotNullOrEmpty(string value)
        {
            ArgumentGuards.Guard.NotNullOrEmpty(value, string.Empty);
        }

        /// <summary>Numbers written into the preference hash don't depend on the user's culture.</summary>
        public static IFormatProvider GetFormatProvider()
        {
            return CultureInfo.InvariantCulture;
        }
    }
}
