using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using FLIENBBNPFIDLEBNLDFCLFPPLLONJCDEKABF.HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO;
using FLIENBBNPFIDLEBNLDFCLFPPLLONJCDEKABF.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace FLIENBBNPFIDLEBNLDFCLFPPLLONJCDEKABF
{
    internal class LanguageResourceFile
    {
        private readonly string assemblyPath;

        private readonly Dictionary<int, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry> entriesByCode;

        private readonly Dictionary<string, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry> entriesByName;

        private readonly Dictionary<int, string> namesByCode;

        private readonly ReaderWriterLockSlim syncLock;

        public LanguageResourceFile(string path)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            entriesByCode =
                new Dictionary<int, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry>();
            entriesByName =
                new Dictionary<string, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry>();
            namesByCode = new Dictionary<int, string>();
            // The path is checked after the dictionaries are created. On a blank path, the
            // instance is never returned.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222254));
            }

            // Recursion is allowed so that nested lock calls on the same thread do not throw.
            syncLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            assemblyPath = path;
        }

        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(
            int code,
            string language,
            bool option
        )
        {
            EnsureLoaded(code);
            // The lock is released between loading and reading. This is sound because entries are
            // only ever added, never removed.
            syncLock.EnterReadLock();
            LanguageTextEntry entry;
            try
            {
                entry = entriesByCode[code];
            }
            finally
            {
                syncLock.ExitReadLock();
            }

            // A null result from the entry becomes an empty string, so callers never see null.
            return entry.GetText(LanguageParser.ConvertLanguage(language), option) ??
                   string.Empty;
        }

        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(string name, string language, bool option)
        {
            EnsureLoaded(name);
            syncLock.EnterReadLock();
            LanguageTextEntry entry;
            try
            {
                entry = entriesByName[name];
            }
            finally
            {
                syncLock.ExitReadLock();
            }

            return entry.GetText(LanguageParser.ConvertLanguage(language), option) ??
                   string.Empty;
        }

        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(
            int code,
            string language,
            bool option,
            params object[] parameters
        )
        {
            // The plain text is looked up first, then the parameters are filled in by a formatter
            // for the same language.
            TextFormatter formatter =
                new TextFormatter(GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(code, language, option), language);
            formatter.SetParameters(parameters);
            return formatter.Format(option);
        }

        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(
            string name,
            string language,
            bool option,
            params object[] parameters
        )
        {
            TextFormatter formatter =
                new TextFormatter(GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(name, language, option), language);
            formatter.SetParameters(parameters);
            return formatter.Format(option);
        }

        public int GetCodeByName(string name)
        {
            EnsureLoaded(name);
            syncLock.EnterReadLock();
            try
            {
                // This is a linear, case-insensitive scan over all loaded names, unlike
                // entriesByName, which uses the default case-sensitive comparer. If two names
                // differ only in case, the first one found wins.
                foreach (KeyValuePair<int, string> pair in namesByCode)
                {
                    if (pair.Value.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return pair.Key;
                    }
                }

                // Thrown when the name resolves to no loaded code.
                throw new LanguageResourceNotFoundException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222290) + name +
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222372));
            }
            finally
            {
                syncLock.ExitReadLock();
            }
        }

        internal LanguageTextEntry GetEntryByName(string name)
        {
            EnsureLoaded(name);
            syncLock.EnterReadLock();
            try
            {
                return entriesByName[name];
            }
            finally
            {
                syncLock.ExitReadLock();
            }
        }

        private void EnsureLoaded(int code)
        {
            // A write lock is taken even when the table is already loaded, so check and load are
            // atomic. This means every lookup is serialized for a moment.
            syncLock.EnterWriteLock();
            try
            {
                if (!entriesByCode.ContainsKey(code))
                {
                    string fileName = TextTableLocator.ResolveTableName(code) +
                               OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222380);
                    LoadResourceFile(fileName);
                }
            }
            finally
            {
                syncLock.ExitWriteLock();
            }
        }

        private void EnsureLoaded(string name)
        {
            syncLock.EnterWriteLock();
            try
            {
                // If the name maps to no file, nothing is loaded, and the caller's dictionary read
                // then throws KeyNotFoundException.
                if (!entriesByName.ContainsKey(name) &&
                    TextTableLocator.ResolveTableName(name, out var fileName))
                {
                    fileName += OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222380);
                    LoadResourceFile(fileName);
                }
            }
            finally
            {
                syncLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Loads every embedded resource whose name contains xmlFileName, taking the first match.
        /// Each call must load a file only once, because a second load of the same file throws
        /// ArgumentException on the duplicate keys in the Add calls below.
        /// </summary>
        private void LoadResourceFile(string xmlFileName)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            var list =
                from item in assembly.GetManifestResourceNames()
                where item.Contains(xmlFileName)
                select item;
            XDocument xDocument =
                XDocument.Load(assembly.GetManifestResourceStream(list.FirstOrDefault()));
            // With an empty root, nothing is added, and the later lookup of the same key fails.
            if (xDocument.Root != null)
            {
                List<LanguageTextEntry> list2 = (from item in
                        xDocument.Root.Elements(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222406))
                    select new LanguageTextEntry(item)).ToList();
                // The codes come from the public fields of a type in the library whose name equals
                // the file name without its extension. Each field's value is a code and its name
                // is the lookup name.
                foreach (FieldInfo fieldInfo in assembly
                             .GetType(Path.GetFileNameWithoutExtension(xmlFileName))
                             .GetFields())
                {
                    int num = Convert.ToInt32(fieldInfo.GetValue(null));
                    // Add throws if two fields share a code or if the code is already mapped from
                    // an earlier file.
                    namesByCode.Add(num, fieldInfo.Name);
                }

                foreach (LanguageTextEntry item2 in list2)
                {
                    entriesByCode.Add(item2.Code, item2);
                    // Every entry's code must have a matching field, or this lookup throws
                    // KeyNotFoundException. Entries added before the failing one stay in the
                    // tables.
                    entriesByName.Add(namesByCode[item2.Code], item2);
                }
            }
        }
    }
}
