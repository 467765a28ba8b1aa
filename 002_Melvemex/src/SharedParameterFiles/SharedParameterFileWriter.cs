using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace SharedParameterFiles
{
    /// <summary>
    /// Singleton that builds shared-parameter file text from the public static fields of one
    /// exported type in the source assembly. The translator and source assembly are plain settable
    /// state with no locking.
    /// </summary>
    public class SharedParameterFileWriter
    {
        private static volatile SharedParameterFileWriter instance;

        private static readonly object syncRoot = new object();

        private Func<string, string, string> translator;

        private Assembly sourceAssembly;

        private List<SharedParameterEntry> sharedParameters;

        private Dictionary<string, SharedParameterEntry> parametersByName;

        private Dictionary<Guid, SharedParameterEntry> parametersByGuid;        

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SharedParameterFileWriter()
        {
           
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SharedParameterFileWriter GetInstance()
        {
            // Double-checked locking. The field is volatile so that a thread skipping the lock
            // sees a fully constructed instance.
            if (instance != null) return instance;
            lock (syncRoot)
            {
                // Checked again inside the lock, because another thread may have created the
                // instance while this one waited.
                if (instance == null)
                {
                    instance = new SharedParameterFileWriter();
                }
            }

            return instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Func<string, string, string> GetTranslator()
        {
            return translator;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTranslator(Func<string, string, string> value)
        {
            translator = value;
        }        

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Assembly GetSourceAssembly()
        {
            return sourceAssembly;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSourceAssembly(Assembly value)
        {
            sourceAssembly = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IEnumerable<FieldInfo> GetParameterFields() 
        {
            // A missing source assembly yields no fields instead of throwing.
            if (GetSourceAssembly() == null) return new FieldInfo[] { };
            // The exported type is found by its simple name only. The first match wins if several
            // namespaces export a type with that name.
            Type type = GetSourceAssembly().GetExportedTypes().FirstOrDefault(x => x.Name.Equals(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199704)));
            // Only public static fields are read. If no matching type is exported, the method
            // returns an empty sequence, so every output has headers and no parameters.
            return type == null ? new FieldInfo[] { } : type.GetFields(BindingFlags.Static | BindingFlags.Public);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<SharedParameterEntry> GetSharedParameters()
        {
            // The list is cached after the first call, so fields read by reflection are evaluated
            // only once for these lookups. This differs from GetLines, which reads the fields
            // again on every call.
            return sharedParameters ?? (sharedParameters = GetParameterFields().Select(item => item.GetValue(null)).OfType<SharedParameterEntry>().ToList());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, SharedParameterEntry> GetParametersByName()
        {
            if (parametersByName == null)
            {
                parametersByName = new Dictionary<string, SharedParameterEntry>();
                // Dictionary.Add throws ArgumentException if two parameters share a name. The map
                // is built once on first use and reused after that.
                GetSharedParameters().ForEach(parameter => parametersByName.Add(parameter.GetLookupName(), parameter));
            }

            return parametersByName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<Guid, SharedParameterEntry> GetParametersByGuid()
        {
            if (parametersByGuid == null)
            {
                parametersByGuid = new Dictionary<Guid, SharedParameterEntry>();
                // Same rule as the name map: a duplicate Guid throws on Add, and the map is built
                // once and then reused.
                GetSharedParameters().ForEach(parameter => parametersByGuid.Add(parameter.GetGuid(), parameter));
            }

            return parametersByGuid;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Guid GetGuid(string name)
        {
            SharedParameterEntry parameter = FindParameter(name);
            // Returns Guid.Empty when no parameter has that name.
            return parameter != null ? parameter.GetGuid() : Guid.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SharedParameterEntry FindParameter(string name)
        {
            // An unknown name returns null. A null name makes TryGetValue throw
            // ArgumentNullException.
            GetParametersByName().TryGetValue(name, out SharedParameterEntry parameter);
            return parameter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SharedParameterEntry FindParameter(Guid guid)
        {
            // Returns null when no parameter has that Guid.
            GetParametersByGuid().TryGetValue(guid, out SharedParameterEntry parameter);
            return parameter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteAllFiles(string folder)
        {
            // Each call writes one language to its own file name in the folder. Because WriteFile
            // catches its own failures, one failed file does not stop the rest.
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27324), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192238)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27352), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192292)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192346)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27366), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192400)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27310), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192454)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27338), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192508)));
            WriteFile(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27380), Path.Combine(folder, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192562)));
        }

        /// <summary>
        /// Writes the lines for one language to a file. Any failure is caught and never rethrown,
        /// so callers cannot tell whether the write succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteFile(string language, string path)
        {
            try
            { 
                // Lines are written as UTF-16 (Encoding.Unicode). Any existing file at the path is
                // overwritten.
                File.WriteAllLines(path, GetLines(language), Encoding.Unicode);
            }
            catch(Exception e)
            {
                try
                {
                    // On failure, the exception message goes to a side file whose path is the
                    // original path with extra text inserted before its last four characters. For
                    // example, "C:\out\ru.txt" (length 13) gets the insert at position 9, just
                    // before ".txt". A path shorter than four characters makes Insert throw, and
                    // that is swallowed along with any write failure in the inner catch.
                    File.WriteAllText(path.Insert(path.Length - 4, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192616)), e.Message);
                }
                catch { }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLinesByNames(string language, string[] paramNames)
        {
            // Names are compared with the default string equality, which is case-sensitive. A null
            // array throws only once the filter runs on a parameter.
            return GetLines(language, (SharedParameterEntry sharedParameter) => paramNames.Contains(sharedParameter.Name));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLinesByDataTypes(string language, string[] dataTypes)
        {
            // Data types are compared as exact strings.
            return GetLines(language, sharedParameter => dataTypes.Contains(sharedParameter.DataType));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLinesByGroups(string language, string[] groups)
        {
            // Groups are matched on the untranslated group name, not on the translated label
            // written to the file.
            return GetLines(language, (SharedParameterEntry sharedParameter) => groups.Contains(sharedParameter.GetGroup()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLinesByGuids(string language, Guid[] guids)
        {
            return GetLines(language, (SharedParameterEntry sharedParameter) => guids.Contains(sharedParameter.GetGuid()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLines(string language, List<SharedParameterEntry> parameters)
        {
            // Every parameter in the supplied list is kept. The list is used as given and is not
            // checked against the source assembly.
            return GetLines(language, parameters, (sharedParameter) => true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLines(string language, Func<SharedParameterEntry, bool> filter)
        {
            List<SharedParameterEntry> parameters = new List<SharedParameterEntry>();
            // The field values are read again on each call instead of coming from the cached list.
            // Null values and values of other types fail the "is" test and are skipped.
            foreach (FieldInfo field in GetParameterFields())
            {
                object value = field.GetValue(null);
                if (value is SharedParameterEntry)
                {
                    parameters.Add(value as SharedParameterEntry);
                }
            }
            return GetLines(language, parameters, filter);
        }

        /// <summary>
        /// Builds the full file text from the given parameters, keeping only those for which the
        /// filter returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLines(string language, List<SharedParameterEntry> parameters, Func<SharedParameterEntry, bool> filter)
        {
            var headerLines = new string[] 
            {
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192638), 
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192722), 
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192866), 
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193060), 
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193112) 
            }.ToList();
            // Each section begins with its own fixed heading line, even when the filter passes no
            // parameters.
            var groupLines = new List<string>(); groupLines.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193132));
            var parameterLines = new List<string>(); parameterLines.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193164));
            var groupNames = new List<string>();
            string separator = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318);
            foreach (SharedParameterEntry item in parameters)
            {
                if (filter(item))
                {
                    int groupIndex;
                    // Translated for every parameter, although only the first parameter of each
                    // group uses the result.
                    string groupName = Translate(language, item.GetGroup());
                    // Groups are matched on the untranslated name, while the group line shows the
                    // translated label. Two source groups that translate to the same label still
                    // get separate indices. Indices start at 0 and grow by one for each new group,
                    // for example 0 and 1 for the first two groups met.
                    if (!groupNames.Contains(item.GetGroup()))
                    {
                        groupIndex = groupNames.Count();
                        groupNames.Add(item.GetGroup());
                        groupLines.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193302) + groupIndex + separator + groupName);
                    }
                    else
                    {
                        groupIndex = groupNames.IndexOf(item.GetGroup());
                    }

                    // The group column holds the index of the group's first appearance among the
                    // parameters that pass the filter, not a fixed group number. The same
                    // parameter can therefore get a different group index under a different
                    // filter. When the value is -1, the field is left empty but its separator is
                    // still written, so the column count does not change.
                    parameterLines.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193324) + item.GetGuid() + separator + Translate(language, item.Name) + separator + item.DataType + separator + (item.GetDataCategory() != -1 ? item.GetDataCategory().ToString() : string.Empty) + separator + groupIndex + separator + item.Visible + separator + item.GetDescription());
                }
            }
            var list = new List<string>();

            // The output order is always header lines, then group lines, then parameter lines.
            // Each section keeps the order in which its lines were added.
            list.AddRange(headerLines);
            list.AddRange(groupLines);
            list.AddRange(parameterLines);

            return list;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetLines(string language)
        {
            return GetLines(language, (SharedParameterEntry sharedParameter) => true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string Translate(string language, string text)
        {
            // Without a translator, text is returned unchanged. The translator receives the
            // language first and the text second.
            if (GetTranslator() != null) return GetTranslator()(language, text);
            return text;
        }
    }
}
