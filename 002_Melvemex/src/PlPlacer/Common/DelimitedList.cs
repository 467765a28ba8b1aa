/*
 * Holds a list of strings and converts it to and from delimited text in three styles: a fixed
 * delimiter for Text, a configurable separator character (a comma by default) for the
 * separated-text methods, and a second fixed delimiter for the alternate-text methods. Setters
 * clear the list and refill it through Parse, and getters join the items in list order through
 * Format. SaveToFile writes the Text form to disk.
 */
namespace PlPlacer.Common
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    public class DelimitedList : List<string>
    {
        private char separator;
        /// <summary>
        /// False by default, so SetSeparatedText splits on both the separator and a second fixed
        /// delimiter unless strict mode is turned on.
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
                this.Parse(new string[] { OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x0cd4) }, value);
            }
        }

        public DelimitedList()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.separator = ',';
        }

        public void SaveToFile(string fileName)
        {
            // The single-argument StreamWriter overwrites any existing file, and the using block
            // flushes and closes it even if Write throws.
            using (StreamWriter writer = new System.IO.StreamWriter(fileName))
            {
                writer.Write(this.Text);
            }
        }

        private string Format(string delim)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string str in this)
            {
                if (builder.Length > 0)
                {
                    builder.Append(delim);
                }
                // Items are written as they are, so an item that contains the delimiter comes back
                // as several items when parsed.
                builder.Append(str);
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

        public string GetSeparatedText()
        {
            return this.Format(new string(this.GetSeparator(), 1));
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
            // Each parse replaces the whole list; a null text leaves it empty.
            this.Clear();
            if (text != null)
            {
                // Empty pieces are dropped, so ",a,,b," split on ',' gives ["a","b"], and an empty
                // item written by Format does not survive a round trip.
                base.AddRange(text.Split(delims, StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }
}
