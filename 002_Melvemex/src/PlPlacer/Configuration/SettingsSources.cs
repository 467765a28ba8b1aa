/*
 * Holds string settings in a table keyed by upper-cased names and works out two paths: the running
 * assembly's directory and a data folder searched for near it. SettingsProvider is reached through
 * GetInstance, which creates one shared instance on first use. GetString and SetString both call
 * EnsureInitialized first. On its first run per instance, EnsureInitialized replaces the table
 * with a new one seeded with the two paths, so nothing stored before that survives. SettingRecord
 * is a separate holder of four instance strings and six shared strings filled once by its static
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace PlPlacer.Configuration
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only ISettingsProvider rather than a generated
    /// class interface; the Guid fixes the class identity COM binds to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E09EFF5C-78A6-428c-B974-754B13230E96")]
    [ComVisible(true)]
    public class SettingsProvider :
        ISettingsProvider
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; null until its first call.
        /// </summary>
        private static SettingsProvider
            instance;
        /// <summary>
        /// Set once by EnsureInitialized and never cleared, so seeding happens once per instance.
        /// </summary>
        private bool
            initialized;
        private Hashtable
            values;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsProvider()
        {
            RuntimeGuard.Instance.Initialize();
            // This table is thrown away on the first EnsureInitialized call, so only entries added
            // after that call persist.
            values = new Hashtable();
            initialized = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            ISettingsProvider
            GetProvider()
        {
            // Returns the shared instance, not necessarily this object, so calls through the
            // result may use a different table than this instance's.
            return GetInstance();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            string
            GetString(string key, string defaultValue)
        {
            // The default comes back when the upper-cased key is absent; a stored value that is
            // not a string yields null through the as cast. RuntimeHooks receives the key as
            // given, before initialization and lookup.
            string result = defaultValue;
            RuntimeHooks.Instance.Register(key);
            RuntimeHooks.Instance.Notify(key);
            EnsureInitialized();
            if (
                values.ContainsKey(
                    key.ToUpper())
               )
            {
                result = values[key.ToUpper()] as string;
            }
            return result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            bool
            GetBool(string key, [MarshalAs(UnmanagedType.U1)] bool defaultValue)
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            int
            GetInt(string key, int defaultValue)
        {
            return -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            double
            GetDouble(string key, double defaultValue)
        {
            return -1.0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            StringCollection
            GetStringCollection(string key, string defaultValue)
        {
            return new StringCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            void
            SetString(string key, string value)
        {
            // Initializing before the write keeps the first-time table reset from erasing this
            // value, and lets a later SetString on a seeded key override it for good.
            EnsureInitialized();
            key = key.ToUpper();
            // The existing entry is removed first because Hashtable.Add throws on a duplicate key.
            if (
                values.ContainsKey(key)
               )
                values.Remove(key);
            values.Add(key, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            void
            SetBool(string key, [MarshalAs(UnmanagedType.U1)] bool value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            void
            SetInt(string key, int value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            void
            SetDouble(string key, double value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual
            void
            SetStringCollection(string key, StringCollection value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            string
            GetAssemblyDirectory()
        {
            // CodeBase is a URI, so LocalPath converts it to a file-system path before taking the
            // directory. The 6354 string is appended, then every 16892 string in the whole result
            // becomes a 6354 string; nothing is cached, so each call recomputes it.
            Uri codeBaseUri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
            return
                (
                 (
                  Path.GetDirectoryName
                      (codeBaseUri.LocalPath) + EncodedStrings.Instance.
                      Get(
                       6354)
                 ).Replace(
                            EncodedStrings.Instance.
                                Get(16892),
                            EncodedStrings.Instance.
                                Get(6354)
                           )
                );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static
            SettingsProvider
            GetInstance()
        {
            // Creates the instance on the first call and returns that same one afterwards.
            if (instance == null)
                instance =
                    new SettingsProvider();
            return instance;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private
            string
            FindDataDirectory()
        {
            // Probes for the folder named by the 24404 string under the assembly directory, then
            // under the base cut back once and twice as below. It returns the first that exists,
            // with 16892 strings replaced, or string.Empty when all three are missing.
            string baseDirectory = GetAssemblyDirectory();
            string dataDirectory = baseDirectory + EncodedStrings.Instance.
                               Get(
                                24404);
            if (!Directory.Exists(dataDirectory))
            {
                // Cutting back drops the base's last character, then keeps everything up to and
                // including the last remaining 6354 string. If none remains, LastIndexOf gives -1,
                // the base becomes empty, and the next probe checks the 24404 string alone against
                // the current directory.
                baseDirectory = baseDirectory.Substring(0, baseDirectory.Length - 1);
                baseDirectory = baseDirectory.Substring(
                                0,
                                baseDirectory.LastIndexOf(
                                              EncodedStrings.Instance.
                                                  Get(
                                                   6354)
                                             ) + 1
                               );
                dataDirectory = baseDirectory + EncodedStrings.Instance.
                            Get(
                             24404);
                if (!Directory.Exists(dataDirectory))
                {
                    baseDirectory = baseDirectory.Substring(0, baseDirectory.Length - 1);
                    baseDirectory = baseDirectory.Substring(
                                    0,
                                    baseDirectory.LastIndexOf(
                                                  EncodedStrings.
                                                      Instance.
                                                      Get(
                                                       6354)
                                                 ) + 1
                                   );
                    dataDirectory = baseDirectory + EncodedStrings.Instance.
                                Get(
                                 24404);
                    if (!Directory.Exists(dataDirectory))
                        return string.Empty;
                }
            }
            dataDirectory = dataDirectory.Replace(
                          EncodedStrings.Instance.
                              Get(
                               16892),
                          EncodedStrings.Instance.
                              Get(
                               6354)
                         );
            return dataDirectory;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private
            void
            EnsureInitialized()
        {
            // The fresh table holds the data directory under the 24422 key and the assembly
            // directory under the 24444 key; RuntimeHooks receives the table on every call, not
            // only the first.
            if (!initialized)
            {
                values =
                    new Hashtable();
                values.Add(
                                                         EncodedStrings.Instance.
                                                             Get(
                                                              24422),
                                                         FindDataDirectory()
                                                        );
                values.Add(
                                                         EncodedStrings.Instance.
                                                             Get(
                                                              24444),
                                                         GetAssemblyDirectory()
                                                        );
                initialized = true;
            }
            RuntimeHooks.Instance.Register(
                                                                                                                               values
                                                                                                                              );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SettingsProvider()
        {
            RuntimeGuard.Instance.Initialize();
        }
    }
    /// <summary>
    /// Holds four independent strings, each with its own setter and getter; values, including null,
    /// are stored and returned unchanged.
    /// </summary>
    public class SettingRecord
    {
        private string
            first;
        private string
            second;
        private string
            third;
        private string
            fourth;
        /// <summary>
        /// Text1 to Text6 are public, writable and shared by all instances; they hold the
        /// EncodedStrings values set by the static constructor until other code assigns them.
        /// </summary>
        public static string
            Text1;
        public static string
            Text2;
        public static string
            Text3;
        public static string
            Text4;
        public static string
            Text5;
        public static string
            Text6;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            void
            SetFirst(
            string value)
        {
            first = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            void
            SetSecond(
            string value)
        {
            second = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            void
            SetThird(
            string value)
        {
            third = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            void
            SetFourth(
            string value)
        {
            fourth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            string
            GetFirst()
        {
            return first;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            string
            GetSecond()
        {
            return second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            string
            GetThird()
        {
            return third;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public
            string
            GetFourth()
        {
            return fourth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingRecord()
        {
            RuntimeGuard.Instance.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SettingRecord()
        {
            // Runs once, before the first instance is created or any static member is read, so
            // Text1 to Text6 are filled before anyone can see them.
            RuntimeGuard.
                Instance.Initialize();
            Text1 =
                EncodedStrings.Instance.
                    Get(
                     24460);
            Text2 =
                EncodedStrings.Instance.
                    Get(
                     24476);
            Text3 =
                EncodedStrings.Instance.
                    Get(
                     24490);
            Text4 =
                EncodedStrings.Instance.
                    Get(
                     24500);
            Text5 =
                EncodedStrings.Instance.
                    Get(
                     24512);
            Text6 =
                EncodedStrings.Instance.
                    Get(
                     24524);
        }
    }
}
