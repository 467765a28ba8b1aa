#nullable disable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PlPlacer.General
{
    ///<summary>
    /// Implements the natural sort method used by Windows Explorer.
    ///</summary>
    public sealed class NaturalStringComparer : IComparer, IComparer<string>
    {
        /// <summary> Internal field. </summary>
        private static readonly IComparer defaultInstance = new NaturalStringComparer(); // Default 
        /// <summary> Internal field. </summary>
        private static readonly IComparer reverseInstance = new NaturalStringComparer(true); // Reverse
        /// <summary> Leading zeros comparison flag. </summary>
        private readonly bool compareLeadingZeros;

        /// <summary> Internal method. Creates an instance of <see cref="NaturalStringComparer"/>. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private NaturalStringComparer()
        {
        }

        /// <summary> Internal method. Creates an instance of <see cref="NaturalStringComparer"/>. </summary>
        /// <param name="compareLeadingZeros"><term name="paramref">compareLeadingZeros</term>. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private NaturalStringComparer(bool compareLeadingZeros)
        {
            this.compareLeadingZeros = compareLeadingZeros;
        }

        /// <summary> Gets the default <see cref="NaturalStringComparer"/> comparer. </summary>
        public static IComparer Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        /// <summary> Gets the reverse <see cref="NaturalStringComparer"/> comparer. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IComparer GetReverse()
        {
            return reverseInstance;
        }

        /// <summary>
        /// Compares two items.
        /// <br/>Handles the nulls, with null being less than everything else.
        /// <br/>Handles the strings.
        /// <br/>Otherwise uses the default comparer.
        /// </summary>
        /// <param name="x"><term name="paramref">x</term>. </param>
        /// <param name="y"><term name="paramref">y</term>. </param>
        /// <returns><see cref="int"/>. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0; // Done
            }
            if (x == null)
            {
                return -1; // Done
            }
            if (y == null)
            {
                return 1; // Done
            }

            // Strings?
            if (x is string && y is string)
            {
                // Only the object overload honours compareLeadingZeros; the string overload always
                // passes false.
                return CompareNatural((string)x, (string)y, compareLeadingZeros); // Done
            }

            return Comparer.Default.Compare(x, y);
        }

        /// <summary> Compares String. </summary>
        /// <param name="x"><term name="paramref">x</term>. </param>
        /// <param name="y"><term name="paramref">y</term>. </param>
        /// <returns><term name="langword">int</term>. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(string x, string y)
        {
            // The generic overload never compares leading zeros, even on the reverse instance.
            return CompareNatural(x, y, false); // Done
        }

        /// <summary> Compares String. </summary>
        /// <param name="x"><term name="paramref">x</term>. </param>
        /// <param name="y"><term name="paramref">y</term>. </param>
        /// <param name="compareLeadingZeros"><term name="paramref">compareLeadingZeros</term>. </param>
        /// <returns><term name="langword">int</term>. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareNatural(string x, string y, bool compareLeadingZeros)
        {
            if (string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y))
            {
                return 0; // Done
            }
            if (string.IsNullOrEmpty(x))
            {
                return -1; // Done
            }
            if (string.IsNullOrEmpty(y))
            {
                return 1; // Done
            }

            // Special cases for when the first character is a letter or a digit.
            // Strings starting with anything else sort first.
            bool ia = char.IsLetterOrDigit(x[0]);
            bool ib = char.IsLetterOrDigit(y[0]);
            if (ia && !ib)
            {
                return 1; // Done
            }
            if (!ia && ib)
            {
                return -1; // Done
            }

            int ai = 0;
            int bi = 0;
            int compareResult = 0;
            do
            {
                char ca = x[ai];
                char cb = y[bi];

                // Process character by character
                ia = char.IsDigit(ca);
                ib = char.IsDigit(cb);
                if (!ia && !ib)
                {
                    // Handle letters
                    bool la = char.IsLetter(ca);
                    bool lb = char.IsLetter(cb);
                    if (la && lb)
                    {
                        // Letters are compared case-insensitively by upper-casing both, so "a" and
                        // "A" tie here and the later length check decides.
                        compareResult = char.ToUpper(ca).ToString().CompareTo(char.ToUpper(cb).ToString());
                        if (compareResult != 0)
                        {
                            return compareResult; // Done
                        }
                    }
                    else if (!la && !lb)
                    {
                        // Handle the rest
                        compareResult = ca.CompareTo(cb);
                        if (compareResult != 0)
                        {
                            return compareResult; // Done
                        }
                    }
                    else
                    {
                        // When one side is a letter and the other a symbol, the symbol sorts
                        // first.
                        if (!la && lb)
                        {
                            return -1; // Done
                        }
                        if (la && !lb)
                        {
                            return 1; // Done
                        }
                    }
                }
                else if (ia && ib)
                {
                    // Handle numbers: group all digits at chars, and leading zeros should be compared only if there are no more digits in both chunks
                    compareResult = CompareNumbers(x, ref ai, y, ref bi, compareLeadingZeros);
                    if (compareResult != 0)
                    {
                        return compareResult; // Done
                    }
                }
                else
                {
                    // Handle digits, the digits are first
                    if (ia)
                    {
                        return -1; // Done
                    }
                    if (ib)
                    {
                        return 1; // Done
                    }
                }

                // CompareNumbers leaves both indices on the last digit of their number, so this
                // increment steps past the whole number.
                ai++;
                bi++;
                if (ai >= x.Length && bi >= y.Length)
                {
                    // Both strings are used up with equal chunks; the longer one sorts first, e.g.
                    // "a01" before "a1".
                    if (x.Length > y.Length)
                    {
                        return -1; // Done
                    }
                    if (x.Length < y.Length)
                    {
                        return 1; // Done
                    }
                    return 0; // Done
                }

                // Only x has run out while y has more, so x sorts first.
                if (ai >= x.Length)
                {
                    return -1; // Done
                }
            }
            while (bi < y.Length);

            // The loop ends when y runs out while x still has characters, so x sorts after.
            return 1; // Done
        }

        /// <summary> Compares the numbers starting at the given indices and moves the indices to their last digits. </summary>
        /// <param name="first"><term name="paramref">first</term>. </param>
        /// <param name="firstIndex"><term name="paramref">firstIndex</term>. </param>
        /// <param name="second"><term name="paramref">second</term>. </param>
        /// <param name="secondIndex"><term name="paramref">secondIndex</term>. </param>
        /// <param name="compareLeadingZeros"><term name="paramref">compareLeadingZeros</term>. </param>
        /// <returns><term name="langword">int</term>. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareNumbers(string first, ref int firstIndex, string second, ref int secondIndex, bool compareLeadingZeros)
        {
            int ax, bx, ae;
            ScanNumber(first, firstIndex, out ae, out ax);
            int be;
            ScanNumber(second, secondIndex, out be, out bx);
            int i = firstIndex;
            int j = secondIndex;
            // Each index is left on the last digit; the caller's increment then moves past the
            // number.
            firstIndex = ae - 1;
            secondIndex = be - 1;

            // With this flag, more leading zeros sort first: "007" < "07" regardless of value.
            if (compareLeadingZeros)
            {
                int an = ax - i;
                int bn = bx - j;
                if (an > bn)
                {
                    return -1; // Done
                }
                if (an < bn)
                {
                    return 1; // Done
                }
            }

            // Significant digit counts compare first, so "9" < "10" without parsing and without
            // overflow on long runs.
            int aq = ae - ax;
            int bq = be - bx;
            // An all-zero run has no significant digits, so "000" counts as zero length and sorts
            // before "1".
            if (aq < bq)
            {
                return -1; // Done
            }
            if (aq > bq)
            {
                return 1; // Done
            }

            int x = ax;
            int y = bx;
            // Equal lengths, so a digit-by-digit ordinal comparison gives numeric order.
            while (x <= firstIndex)
            {
                int ac = first[x].CompareTo(second[y]);
                if (ac != 0)
                {
                    return ac; // Done
                }

                x++;
                y++;
            }

            return 0; // Done
        }

        /// <summary> Scans the digits starting at the given index. </summary>
        /// <param name="text"><term name="paramref">text</term>. </param>
        /// <param name="start"><term name="paramref">start</term>. </param>
        /// <param name="end"><term name="paramref">end</term>. </param>
        /// <param name="significantStart"><term name="paramref">significantStart</term>. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanNumber(string text, int start, out int end, out int significantStart)
        {
            significantStart = start;
            end = start;
            bool leadingZeros = true;

            // The caller guarantees start is on a digit, so the loop runs at least once; the
            // length check stops it at the string's end.
            while (char.IsDigit(text, end))
            {
                if (leadingZeros)
                {
                    // Every zero before the first non-zero digit moves significantStart, e.g.
                    // "0042" gives significantStart = start + 2, end = start + 4.
                    if (text[end].Equals('0'))
                    {
                        significantStart += 1;
                    }
                    else
                    {
                        leadingZeros = false;
                    }
                }

                end += 1;
                if (end >= text.Length)
                {
                    break;
                }
            }
        }
    }
}
