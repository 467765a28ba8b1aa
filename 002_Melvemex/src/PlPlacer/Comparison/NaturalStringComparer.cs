/*
 * Orders strings so that embedded numbers compare by value instead of character by character, for
 * example "item2" before "item10". Compare converts both arguments to strings and rewrites each
 * with a regex into the current culture's decimal separator. It then walks both strings in step.
 * Where both sides sit on a numeric character it calls ParseNumber, which may join a whole part
 * with a following number, or a numerator with a denominator; otherwise it calls ReadText for the
 * next non-numeric run. Both helpers advance a position passed by ref, the only state they share,
 * and NaturalComparer<T> exposes the same ordering through IComparer<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Security;
using System.Globalization;
namespace PlPlacer.Comparison
{
    /// <summary>
    /// AutoDual gives COM clients a dual class interface and the Guid fixes the class identity they
    /// bind to, so changing either changes what existing COM callers see.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("889D8D50-50D9-41a1-A06B-6300EED2958F")]
    [ComVisible(true)]
    public class NaturalStringComparer : IComparer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(object a, object b)
        {
            int fallback;
            try
            {
                CaseInsensitiveComparer textComparer =
                    new CaseInsensitiveComparer();
                int positionX = 0;
                int positionY = 0;
                string textX = Convert.ToString(a);
                string textY = Convert.ToString(b);

                NumberFormatInfo format =
                    Thread.CurrentThread.CurrentCulture.NumberFormat;

                // Every match of the pattern becomes the current culture's decimal separator, the
                // character ParseNumber treats as a decimal point; both strings get the same
                // rewrite so their numbers parse alike.
                textX = Regex.Replace(
                                  textX,
                                  EncodedStrings.Instance.
                                      Get(
                                       24536),
                                  format.NumberDecimalSeparator
                                 );
                textY = Regex.Replace(
                                  textY,
                                  EncodedStrings.Instance.
                                      Get(
                                       24536),
                                  format.NumberDecimalSeparator
                                 );
                while (positionX < textX.Length && positionY < textY.Length)
                {
                    // char.IsNumber accepts any Unicode numeric character, not only 0-9. If just
                    // one side is numeric, the else branch runs and ReadText returns an empty
                    // string for that side, which sorts before any text, so "1a" comes before
                    // "a1".
                    if (char.IsNumber(textX, positionX) && char.IsNumber(textY, positionY))
                    {
                        double numberX = ParseNumber(textX, ref positionX);
                        double numberY = ParseNumber(textY, ref positionY);
                        // Differences of 0.0001 or less count as equal and scanning continues past
                        // both numbers; otherwise the sign decides, e.g. 2 against 10 returns -1.
                        if (Math.Abs(numberX - numberY) > 0.0001)
                            return numberX >= numberY ? 1 : -1;
                    }
                    else
                    {
                        string partX = ReadText(
                                                                        textX,
                                                                        ref positionX
                                                                       );
                        string partY = ReadText(
                                                                        textY,
                                                                        ref positionY
                                                                       );
                        int partResult = textComparer.Compare(partX, partY);
                        if (partResult != 0)
                            return partResult;
                    }
                }
                // Reached when one string runs out or every token tied: the whole rewritten
                // strings decide, so "a2" sorts before "a2b" and "a02" before "a2".
                return textComparer.Compare(textX, textY);
            }
            catch (Exception)
            {
                return fallback = 0;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ParseNumber(string text,
                                                           ref int position)
        {
            string token = null;
            double value = 0.0;
            int index = position;
            int separatorIndex = -1;
            while (index < text.Length)
            {
                char current = text[index];
                if (char.IsNumber(current))
                {
                    index++;
                }
                else if (
                         Thread.CurrentThread.CurrentCulture.NumberFormat.
                             NumberDecimalSeparator[0] == current
                        )
                {
                    // A second separator ends the number at the first one: with '.' as separator,
                    // "1.2.3" gives 1 and leaves position on the first '.', which Compare then
                    // reads as text.
                    if (separatorIndex >= 0)
                    {
                        token = text.Substring(position, separatorIndex - position);
                        value = Double.Parse(token);
                        position = separatorIndex;
                        break;
                    }
                    separatorIndex = index;
                    index++;
                }
                else if (
                         ' ' ==
                         current
                        )
                {
                    // Trim is needed because the whole part ends right at the space. A number
                    // directly after the space is parsed recursively with its own position, and
                    // its consumed text is kept for the test below.
                    double whole = Double.Parse(text.Substring(position, index - position).Trim());
                    double fraction = 0.0;
                    string fractionText = null;
                    int fractionEnd = index + 1;
                    if (fractionEnd < text.Length && char.IsNumber(text, fractionEnd))
                    {
                        fraction = ParseNumber(
                                                                 text,
                                                                 ref fractionEnd
                                                                );
                        fractionText = text.Substring(index + 1, fractionEnd - (index + 1));
                    }
                    // The two are added and consumed together only if that text contains the
                    // string EncodedStrings returns for 6354; otherwise the number stops before
                    // the space and the following one is read again later.
                    if (!string.IsNullOrEmpty(fractionText) &&
                        fractionText.Contains(
                                   EncodedStrings.Instance.
                                       Get(
                                        6354)
                                  )
                       )
                    {
                        value = whole + fraction;
                        token = text.Substring(position, fractionEnd - position);
                        position = fractionEnd;
                        break;
                    }
                    token = text.Substring(position, index - position);
                    value = Double.Parse(token);
                    position = index;
                    break;
                }
                else if (
                         '/' ==
                         current
                        )
                {
                    // A slash forms a fraction: "3/4 x" gives numerator 3, the recursive call
                    // reads "4" and stops at the space, and the result is 0.75 with position on
                    // that space.
                    double numerator = Double.Parse(text.Substring(position, index - position));
                    double denominator = 0.0;
                    string denominatorText = null;
                    int denominatorEnd = index + 1;
                    if (denominatorEnd < text.Length && char.IsNumber(text, denominatorEnd))
                    {
                        denominator = ParseNumber(
                                                                 text,
                                                                 ref denominatorEnd
                                                                );
                        denominatorText = text.Substring(index + 1, denominatorEnd - (index + 1));
                    }
                    // A missing denominator, or one within 0.0001 of zero, is not divided by:
                    // "1/0" yields 1 with position on the slash, so "/" and 0 are compared
                    // afterwards.
                    if (!string.IsNullOrEmpty(denominatorText) && Math.Abs(denominator) > 0.0001)
                    {
                        value = numerator / denominator;
                        token = text.Substring(position, denominatorEnd - position);
                        position = denominatorEnd;
                        break;
                    }
                    token = text.Substring(position, index - position);
                    value = Double.Parse(token);
                    position = index;
                    break;
                }
                else
                {
                    token = text.Substring(position, index - position);
                    value = Double.Parse(token);
                    position = index;
                    break;
                }
            }
            if (token == null)
            {
                token = text.Substring(position);
                value = Double.Parse(token);
                position = text.Length;
            }
            return value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadText(string text,
                                                           ref int position)
        {
            string token = null;
            for (int index = position; index < text.Length; index++)
            {
                if (char.IsNumber(
                                  text,
                                  index
                                 ))
                {
                    token = text.Substring(position, index - position);
                    position = index;
                    break;
                }
            }
            if (token == null)
            {
                token = text.Substring(position);
                position = text.Length;
            }
            return token;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NaturalStringComparer()
        {
            RuntimeGuard.Instance.Initialize();
        }
    }
    /// <summary>
    /// Passes both values on as object, so value types are boxed and each is turned into text by
    /// Convert.ToString before comparison.
    /// </summary>
    public class NaturalComparer<T> : IComparer<T>
    {
        private readonly NaturalStringComparer comparer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(T x, T y)
        {
            return comparer.Compare(x, y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NaturalComparer()
        {
            RuntimeGuard.Instance.Initialize();
            comparer = new NaturalStringComparer();
        }
    }
}
