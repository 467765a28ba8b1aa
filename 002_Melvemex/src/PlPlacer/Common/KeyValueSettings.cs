/*
 * Reads name/value pairs once from an XML file beside the running assembly and serves them through
 * a read-only indexer that ignores case. GetInstance lazily creates the single instance, and its
 * constructor loads the file. Any load error is traced and swallowed, which leaves whatever
 * entries were read before the failure. Keys are upper-cased both when stored and when looked up,
 * and that is what makes lookups ignore case.
 */
namespace PlPlacer.Common
{
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Xml;
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;

    public class KeyValueSettings
    {
        private static KeyValueSettings instance;
        private readonly Dictionary<string, string> entries;

        private KeyValueSettings()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            try
            {
                // Created before Load, so the indexer still works with no entries or partial
                // entries if Load throws.
                this.entries = new Dictionary<string, string>();
                this.Load();
            }
            catch (Exception exception)
            {
                Trace.TraceError(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x6b02), new object[] { exception.Message });
            }
        }

        public string this[string key]
        {
            get
            {
                string str = string.Empty;
                // The out argument overwrites the string.Empty default, so a missing key returns
                // null; a null key throws from ToUpper.
                this.entries.TryGetValue(key.ToUpper(), out str);
                return str;
            }
        }

        public static KeyValueSettings GetInstance()
        {
            if (instance == null)
            {
                instance = new KeyValueSettings();
            }
            return instance;
        }

        private void Load()
        {
            // Looks first next to the assembly's Location; if no file is there, it falls back to
            // the directory of the unescaped CodeBase path.
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x6b3a));
            if (!System.IO.File.Exists(path))
            {
                UriBuilder builder = new System.UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(builder.Path)), OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x6b3a));
            }
            if (System.IO.File.Exists(path))
            {
                XmlDocument document = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                document.XmlResolver = null;
                document.Load(path);
                // If the selected node is absent, SelectSingleNode returns null, and the resulting
                // exception is caught by the constructor.
                foreach (object obj2 in document.SelectSingleNode(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x6b54)).ChildNodes)
                {
                    XmlElement element = obj2 as XmlElement;
                    if (element != null)
                    {
                        string attribute = element.GetAttribute(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x40d2));
                        string str2 = element.GetAttribute(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0x5764));
                        // GetAttribute returns an empty string for a missing attribute, so an
                        // element lacking either attribute is skipped; a repeated name keeps the
                        // last value.
                        if (!string.IsNullOrEmpty(attribute) && !string.IsNullOrEmpty(str2))
                        {
                            attribute = attribute.ToUpper();
                            this.entries[attribute] = str2;
                        }
                    }
                }
            }
        }
    }
}
