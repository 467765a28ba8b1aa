/*
 * Turns diameter text into a number by trying three forms in order: a nominal form marked by one
 * token, an inch form marked by another, and finally a plain number. Every form is read with
 * PlacerDefaults.NumberCulture. The nominal and inch paths round to one decimal place, and the
 * inch path multiplies by 25.4 to convert inches to millimetres.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using PlPlacer.Common;
using TextServices;

namespace PlPlacer.Parsing
{
    public class DiameterParser : IDiameterParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParse(string text, out double diameter)
        {
            // The || short-circuits. When the nominal path fails, its diameter is discarded and
            // the whole text is parsed again as a plain number with no rounding, so "12.34" yields
            // 12.34 on this path.
            return TryParseNominal(text, out diameter) ||
                   double.TryParse(text, NumberStyles.Number,
                       PlacerDefaults.NumberCulture, out diameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParseNominal(string text, out double diameter)
        {
            // A null text throws here. The marker may appear anywhere in the text; everything
            // before it is ignored, and the number is read starting two characters after the
            // marker begins.
            var num = text.IndexOf(
                OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81876), 0,
                StringComparison.OrdinalIgnoreCase);
            if (num > -1)
            {
                if (!double.TryParse(text.Substring(num + 2), NumberStyles.Number,
                        PlacerDefaults.NumberCulture, out diameter))
                {
                    // A bad number after the marker returns false without trying the inch form.
                    return false;
                }

                // For example, 12.34 becomes 12.3.
                diameter = Math.Round(diameter, 1);
                return true;
            }

            // Text with this prefix is rejected outright instead of being tried as inches,
            // although TryParse still tries it as a plain number afterwards.
            if (text.StartsWith(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81884),
                StringComparison.OrdinalIgnoreCase))
            {
                diameter = 0.0;
                return false;
            }

            return TryParseInches(text, out diameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryParseInches(string text, out double diameter)
        {
            diameter = 0.0;
            // IndexOf with a string argument compares using the current culture.
            var num = text.IndexOf(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81894));
            if (num > -1)
            {
                var parser = new CommonHelpers.NaturalStringComparer();
                var i = 0;
                // Only the text before the marker is scanned, starting at position 0.
                var number = parser.ParseFollowingNumber(text.Substring(0, num), ref i);
                // For example, a value of 1.5 read here becomes 1.5 * 25.4 = 38.1.
                number *= 25.4;
                diameter = Math.Round(number, 1);
                // Returns true whenever the marker is present, whatever ParseFollowingNumber
                // returned.
                return true;
            }

            return false;
        }
    }
}
