/*
 * Two helpers. Base64UrlHelper turns UTF-8 text into Base64 and back, swapping '+', '/' and '='
 * for '(', ')' and '-'. NaturalStringComparer is a COM-visible IComparer that orders strings by
 * runs: digit runs are parsed as numbers and compared by value, and the text between them is
 * compared case-insensitively. Compare drives ParseFollowingNumber and ExtractFollowingText, and
 * each of them moves a ref index through the string it reads. Number parsing and the hyphen
 * rewrite use the current thread's culture, so the order can differ between threads with different
 * cultures.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Threading;

namespace CommonHelpers
{
    public static class Base64UrlHelper
    {
        /// <summary>
        /// Keys are standard Base64 characters and values are their substitutes. Encode maps key to
        /// value and Decode maps value to key. No value is also a key, so the order of the
        /// replacements doesn't matter. Example: "a" encodes to Base64 "YQ==" and is returned as
        /// "YQ--".
        /// </summary>
        private static readonly System.Collections.Generic.IDictionary<char, char> ReplacementCharacters = new System.Collections.Generic.Dictionary<char, char>
        {
            { '+', '(' },
            { '/', ')' },
            { '=', '-' }
        };

        /// <summary>
        ///    Dekodierung von base64-URL-codierten Strings.
        /// </summary>
        /// <param name="value">
        ///    Zu dekodierender base64-URL-codierter String.
        /// </param>
        /// <returns>
        ///    Ergebnis der Dekodierung.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///    <paramref name="value" /> ist <see langword="null"/>.
        /// </exception>
        public static string Decode(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            foreach (System.Collections.Generic.KeyValuePair<char, char> replacement in ReplacementCharacters)
            {
                // A '+', '/' or '=' already in the input passes through unchanged, so plain Base64
                // also decodes. Input that is still not valid Base64 makes
                // Convert.FromBase64String throw a FormatException.
                value = value.Replace(replacement.Value, replacement.Key);
            }

            byte[] bytes = Convert.FromBase64String(value);

            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        ///    Kodierung von Strings als base64-URL codierte Strings.
        /// </summary>
        /// <param name="value">
        ///    Zu kodierender String.
        /// </param>
        /// <returns>
        ///    Ergebnis der Kodierung.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///    <paramref name="value" /> ist <see langword="null"/>.
        /// </exception>
        public static string Encode(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            string encoded = 
                Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value), Base64FormattingOptions.None);

            foreach (System.Collections.Generic.KeyValuePair<char, char> replacement in ReplacementCharacters)
            {
                encoded = encoded.Replace(replacement.Key, replacement.Value);
            }
            
            return encoded;
        }
    }
}

namespace CommonHelpers
{
    /// <summary>
    /// COM clients see the class through an automatically generated dual interface under this fixed
    /// GUID, so the GUID and the public member layout form part of that contract.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("889D8D50-50D9-41a1-A06B-6300EED2958F")]
    [System.Runtime.InteropServices.ComVisible(true)]
    internal class NaturalStringComparer : IComparer
    {
        #region Public Methods

        /// <summary>
        /// Reads the number that starts at text[index] and returns its value, leaving index on the
        /// first character it did not use. Callers must place index on a digit. Otherwise an empty
        /// substring reaches double.Parse, which throws.
        /// </summary>
        public double ParseFollowingNumber(string text, ref int index)
        {
            string numberText = null;
            double dResult = 0d;

            int i = index;
            int indexOfDecimalsep = -1;

            for (; i < text.Length; i++)
            {
                char currentChar = text[i];
                if (char.IsNumber(currentChar))
                {
                    // Skip numbers
                    continue;
                }

                // Only the first character of the culture's decimal separator is checked. The
                // first separator is remembered and scanning goes on.
                if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] == currentChar)
                {
                    // numbers may have one seperator

                    if (indexOfDecimalsep >= 0)
                    {
                        // A second separator ends the number before the first one. With '.' as
                        // separator, "1.2.3" yields 1, and index stops on the first '.'.
                        numberText = text.Substring(index, indexOfDecimalsep - index);
                        dResult = Double.Parse(numberText);
                        index = indexOfDecimalsep;

                        break;
                    }

                    indexOfDecimalsep = i;
                    continue;
                }

                // A space followed by a digit may begin a mixed fraction. The part after the space
                // is parsed recursively and added only if it contained '/'. Example: "1 1/2" gives
                // 1 + 0.5 = 1.5, with index at the end.
                if (' ' == currentChar)
                {
                    double intPart = double.Parse(text.Substring(index, i - index).Trim());
                    double fractPart = 0;
                    string fractstring = null;

                    int spaceindex = i + 1;

                    // if next non space character is number than it is a fraction
                    if (spaceindex < text.Length && char.IsNumber(text, spaceindex))
                    {
                        fractPart = ParseFollowingNumber(text, ref spaceindex);
                        fractstring = text.Substring(i + 1, spaceindex - (i + 1));
                    }

                    // check if fraction string has been terminated correctly
                    if (!string.IsNullOrEmpty(fractstring) && fractstring.Contains("/"))
                    {
                        dResult = intPart + fractPart;

                        numberText = text.Substring(index, spaceindex - index);
                        index = spaceindex;
                    }
                    else
                    {
                        // There was no fraction after the space, so the number ends before the
                        // space and index stays on it.
                        numberText = text.Substring(index, i - index);
                        dResult = double.Parse(numberText);
                        index = i;
                    }

                    break;
                }

                // The digits before '/' are the numerator. The quotient is used only when a digit
                // follows and the recursively parsed denominator is not near zero. "3/4" gives
                // 0.75, while "3/0" gives 3 with index left on '/'.
                if ('/' == currentChar)
                {
                    // fraction
                    double dZaeler = double.Parse(text.Substring(index, i - index));
                    double dNenner = 0;
                    string divstring = null;

                    // Skip Divisor	
                    int divindex = i + 1;

                    // if next non space character is number than it is a fraction
                    if (divindex < text.Length && char.IsNumber(text, divindex))
                    {
                        dNenner = ParseFollowingNumber(text, ref divindex);
                        divstring = text.Substring(i + 1, divindex - (i + 1));
                    }

                    // check if div string has been terminated correctly
                    if (!string.IsNullOrEmpty(divstring) && Math.Abs(dNenner) > 0.0001)
                    {
                        dResult = dZaeler / dNenner;

                        numberText = text.Substring(index, divindex - index);
                        index = divindex;
                    }
                    else
                    {
                        numberText = text.Substring(index, i - index);
                        dResult = double.Parse(numberText);
                        index = i;
                    }

                    break;
                }

                // Any other character ends the number, and index stays on that character.
                numberText = text.Substring(index, i - index);

                dResult = double.Parse(numberText);
                index = i;

                break;
            }

            // The string ended inside the number, so the rest of the text is parsed and index
            // moves to the end.
            if (numberText == null)
            {
                numberText = text.Substring(index);
                dResult = double.Parse(numberText);
                index = text.Length;
            }

            return dResult;
        }

        /// <summary>
        /// Returns the text from index up to the next digit and leaves index on that digit. Without
        /// a digit it returns the rest of the string and sets index to its length. If text[index]
        /// is already a digit, it returns "" and leaves index unchanged.
        /// </summary>
        public string ExtractFollowingText(string text, ref int index)
        {
            string textPart = null;

            for (int i = index; i < text.Length; i++)
            {
                if (char.IsNumber(text, i))
                {
                    textPart = text.Substring(index, i - index);
                    index = i;
                    break;
                }
            }

            if (textPart == null)
            {
                textPart = text.Substring(index);
                index = text.Length;
            }

            return textPart;
        }

        /// <summary>
        /// Returns 1 or -1 from the first numeric run that differs, or the case-insensitive result
        /// of the first text run that differs. Example: "Item 2" and "Item 10" share the text "Item
        /// ", then 2 &lt; 10 gives -1.
        /// </summary>
        public int Compare(object x, object y)
        {
            try
            {
                CaseInsensitiveComparer DebugCompare = new CaseInsensitiveComparer();

                int aIndex = 0;
                int bIndex = 0;

                string aString = Convert.ToString(x);
                string bString = Convert.ToString(y);

                // A hyphen becomes the culture's decimal separator unless it is the first
                // character or is followed by "=" as the last character. That rewrite happens
                // before any parsing, so "1-5" reads as 1.5 in a '.' culture.
                var numberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;

                // Replace all non Space Text Seperator in Both Strings with a supported one
                aString = Regex.Replace(aString, "(?<!^)-(?!=$)", numberFormat.NumberDecimalSeparator);
                bString = Regex.Replace(bString, "(?<!^)-(?!=$)", numberFormat.NumberDecimalSeparator);

                while (aIndex < aString.Length && bIndex < bString.Length)
                {
                    // A number is parsed only when both sides are at a digit. If only one side is,
                    // its text run is "" and differs from the other side's non-empty run, so the
                    // loop always advances or returns.
                    if (char.IsNumber(aString, aIndex) && char.IsNumber(bString, bIndex))
                    {
                        double aFollowingNumber = ParseFollowingNumber(aString, ref aIndex);
                        double bFollowingNumber = ParseFollowingNumber(bString, ref bIndex);

                        // Values within 0.0001 of each other count as equal and scanning
                        // continues. Any larger difference is a real order, so ">=" here acts as
                        // ">".
                        if (Math.Abs(aFollowingNumber - bFollowingNumber) > 0.0001)
                        {
                            return aFollowingNumber >= bFollowingNumber ? 1 : -1;
                        }

                        continue;
                    }

                    string extractedAString = ExtractFollowingText(aString, ref aIndex);
                    string extractedBString = ExtractFollowingText(bString, ref bIndex);

                    int tmpResult = DebugCompare.Compare(extractedAString, extractedBString);
                    if (tmpResult != 0)
                    {
                        return tmpResult;
                    }
                }

                // This is reached when one string ran out or every run matched. The whole
                // rewritten strings then decide, so "abc" sorts before "abc1".
                return DebugCompare.Compare(aString, bString);
            }
            catch (Exception)
            {
                // Any exception, for example from a digit run that double.Parse rejects, makes the
                // pair compare as equal.
                return 0;
            }
        }
        #endregion Public Methods
    }
}
