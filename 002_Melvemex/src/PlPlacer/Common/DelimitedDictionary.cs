/*
 * Keeps string key/value pairs and converts them to and from key=value text using one of three
 * delimiters: a fixed string for Text, a configurable separator character for the separated-text
 * methods, and a second fixed string for the alternate-text methods. Every setter goes through
 * Parse, which clears the dictionary first. Every getter goes through Format, which writes pairs
 * in the dictionary's enumeration order. The separator and strict flag are read at call time, so
 * they must be set before the separated-text methods are called to take effect.
 */
namespace PlPlacer.Common
{
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;

    public class DelimitedDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Single character used by the separated-text methods; the constructor sets it to a comma.
        /// </summary>
        private char separator;
        /// <summary>
        /// When false, which is the default, SetSeparatedText also splits on a second fixed
        /// delimiter, while GetSeparatedText writes only the separator.
        /// </summary>
        private bool strictSeparator;

        public string Text
        {
            get
            {
                return this.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x0cd4));
            }
            set
            {
                // Replaces all current entries rather than merging, since Parse clears first.
                this.Parse(new string[] { OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x0cd4) }, value);
            }
        }

        public DelimitedDictionary()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.separator = ',';
        }

        public string GetValue(string key)
        {
            string str2;
            // TryGetValue leaves str2 at null on a miss, so a missing key yields null rather than
            // throwing.
            base.TryGetValue(key, out str2);
            return str2;
        }

        public void SetValue(string key, string value)
        {
            // The indexer adds or overwrites, so unlike Add this never throws on an existing key.
            base[key] = value;
        }

        public string GetSeparatedText()
        {
            return this.Format(new string(this.GetSeparator(), 1));
        }

        private string Format(string delim)
        {
            StringBuilder builder = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, string> pair in this)
            {
                if (builder.Length > 0)
                {
                    builder.Append(delim);
                }
                builder.Append(pair.Key);
                // A null value is written as the bare key with no '=', e.g. {a:null, b:"2"} with
                // ',' gives "a,b=2"; Parse skips such a bare key when reading it back.
                if (pair.Value != null)
                {
                    builder.Append('=').Append(pair.Value);
                }
            }
            return builder.ToString();
        }

        public void SetSeparatedText(string text)
        {
            if (this.GetStrictSeparator())
            {
                this.Parse(new string[] { new string(this.GetSeparator(), 1) }, text);
            }
            else
            {
                // In non-strict mode either the separator or the second fixed delimiter ends a
                // pair.
                this.Parse(new string[] { new string(this.GetSeparator(), 1), OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x1572) }, text);
            }
        }

        public string GetAlternateText()
        {
            return this.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x56e6));
        }

        public void SetAlternateText(string text)
        {
            this.Parse(new string[] { OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x56e6) }, text);
        }

        public char GetSeparator()
        {
            return this.separator;
        }

        public bool GetStrictSeparator()
        {
            return this.strictSeparator;
        }

        public void SetSeparator(char seperator_char)
        {
            this.separator = seperator_char;
        }

        public void SetStrictSeparator(bool required)
        {
            this.strictSeparator = required;
        }

        private void Parse(string[] delims, string text)
        {
            // Clearing first makes every parse a full replacement; a null text leaves the
            // dictionary empty.
            this.Clear();
            if (text != null)
            {
                foreach (string str in text.Split(delims, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Both splits drop empty pieces, so only a piece with exactly one key and one
                    // value around '=' is kept: "a=1" is stored, while "a", "=1", "a=" and "a=1=2"
                    // are skipped.
                    string[] strArray2 = str.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArray2.Length == 2)
                    {
                        // A key repeated in the text does not throw; the later value wins, e.g.
                        // "a=1,a=2" leaves a=2.
                        if (!this.ContainsKey(strArray2[0]))
                        {
                            base.Add(strArray2[0], strArray2[1]);
                        }
                        else
                        {
                            base[strArray2[0]] = strArray2[1];
                        }
                    }
                }
            }
        }
    }
}
