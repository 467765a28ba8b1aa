/*
 * Routes every localization lookup through one shared, swappable ILanguage instance. Before
 * forwarding its key, id, module, option or format arguments, each public lookup resolves a text
 * source from the calling assembly and stores it in the thread-static CallingSource. The language
 * call that follows then runs on the same thread with that source already set. The static
 * constructor runs a runtime bootstrap, creates the default language and makes it current, so a
 * lookup never sees a null language. SetLanguage swaps the instance, and passing null restores the
 * default.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using LanguageContracts;
using TextEntry = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry;

namespace Localization {

    public static class LanguageManager {

        /// <summary>
        /// Cached source for this assembly only. It stays null until the first lookup made from
        /// inside this assembly, and from then on ResolveSource returns it.
        /// </summary>
        private static LanguageSources.FileTextSource ownAssemblySource;
        /// <summary>
        /// With ThreadStatic, each thread keeps the source from its own most recent lookup, so a
        /// lookup on another thread cannot overwrite it. No initializer runs per thread, so the
        /// value is null on a thread until that thread makes its first lookup.
        /// </summary>
        [ThreadStatic]
        internal static LanguageSources.TextSource CallingSource;
        /// <summary>
        /// Fallback language. It is assigned once in the static constructor and reused whenever
        /// SetLanguage receives null.
        /// </summary>
        private static readonly ILanguage DefaultLanguage;

        /// <summary>
        /// Not thread-static, so a SetLanguage call on any thread changes the language that lookups
        /// on every thread forward to.
        /// </summary>
        private static ILanguage currentLanguage;

        /// <summary>
        /// Bootstrap.Initialize runs before the default Language is constructed, and
        /// currentLanguage is copied from DefaultLanguage at the end. After type initialization,
        /// both fields hold the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LanguageManager() {
            RuntimeSupport.Bootstrap.Initialize ();
            DefaultLanguage = new Melvemex.LanguageSystem.Language ();
            currentLanguage = DefaultLanguage;
        }

        /// <summary>
        /// Reads and writes the language code on whichever instance is current; it does not replace
        /// the instance. After SetLanguage, the code comes from the new instance, and a code set
        /// earlier on the old one stays with the old one.
        /// </summary>
        public static string LanguageCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return CurrentLanguage.CurrentLanguage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                CurrentLanguage.CurrentLanguage = value;
            }
        }

        private static ILanguage CurrentLanguage {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return currentLanguage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                currentLanguage = value;
            }
        }

        /// <summary>
        /// Null falls back to DefaultLanguage instead of being stored, which keeps currentLanguage
        /// non-null for every lookup below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLanguage(
            ILanguage language) {
            if ( language == null ) {
                CurrentLanguage = DefaultLanguage;
                return;
            }
            CurrentLanguage = language;
        }

        /// <summary>
        /// NoInlining matters here: Assembly.GetCallingAssembly reports the assembly of the method
        /// that called the current one. If this method were inlined into its caller, the reported
        /// assembly would be one frame further up, and ResolveSource would pick the wrong source.
        /// The same holds for every lookup below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTextId(string key) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.GetLanguageId(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TextEntry GetEntry(string key) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.GetLanguage(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetTextId(string key, ref int id) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.TryGetLanguageId(key, ref id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, params object[] parameters) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, object arg1) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, object arg1, object arg2) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, object arg1, object arg2, object arg3) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, arg1, arg2, arg3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, object arg1, object arg2, object arg3, object arg4) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, arg1, arg2, arg3, arg4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(int id, object arg1, object arg2, object arg3, object arg4,
            object arg5) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, true, arg1, arg2, arg3, arg4, arg5);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetText(int id, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetText(int id, bool option, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TranslateKey(string key, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(key, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TranslateKey(string key, bool option, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(key, option, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TranslateKey(string key) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetModuleText(string module, int id, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.Localize(module, id, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetModuleText(string module, int id, bool option, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.Localize(module, id, option, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleText(string module, int id) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.Localize(module, id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleText(string module, int id, params object[] parameters) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.Localize(module, id, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleTextWithOption(string module, int id, bool option) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifierWithParameters(module, id, option);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleTextWithOption(string module, int id, bool option, params object[] parameters) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifierWithParameters(module, id, option, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetModuleTextByKey(string module, string key, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(module, key, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetModuleTextByKey(string module, string key, bool option, ref string text) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(module, key, option, ref text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleTextByKey(string module, string key) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeText(module, key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleTextByKeyWithOption(string module, string key, bool option) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeTextSafe(module, key, option);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option, object arg1) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option, object arg1, object arg2) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option, object arg1, object arg2, object arg3) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, arg1, arg2, arg3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option, object arg1, object arg2, object arg3,
            object arg4) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, arg1, arg2, arg3, arg4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LookupText(int id, bool option, object arg1, object arg2, object arg3, object arg4,
            object
                arg5) {
            CallingSource = ResolveSource (Assembly.GetCallingAssembly ()); 
            return CurrentLanguage.LocalizeIdentifier(id, option, arg1, arg2, arg3, arg4, arg5);
        }

        /// <summary>
        /// Picks a text source for an assembly in three tiers: this assembly (cached), assemblies
        /// marked with LanguageFileAttribute (file-based), and all others (assembly-based). Only
        /// the first tier is cached; the other two build a new source object on every lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static LanguageSources.TextSource ResolveSource ( Assembly assembly ) {
            // The cache test comes first so that repeat calls from this assembly skip building a
            // source. Both tests must hold, so a populated cache is never returned to another
            // assembly.
            if ( ownAssemblySource != null && assembly == Assembly.GetExecutingAssembly ()) {
                return ownAssemblySource;
            }

            // Reached only on the first call from this assembly, or while the cache is still null.
            if ( assembly == Assembly.GetExecutingAssembly ()) {
                // The source is named after this assembly's file name without its extension; for
                // example, a Location ending in \Foo.dll yields "Foo".
                ownAssemblySource = new LanguageSources.FileTextSource ( Path.GetFileNameWithoutExtension ( Assembly.GetExecutingAssembly ()
    .Location ));
                return ownAssemblySource;
            }

            // GetCustomAttribute returns null when the attribute is absent. A marked assembly gets
            // a file source named after its own file, built the same way as the cached one, for
            // example Bar.dll gives "Bar".
            if ( assembly.GetCustomAttribute<LanguageSources.LanguageFileAttribute> () != null ) {
                return new LanguageSources.FileTextSource (
                    Path.GetFileNameWithoutExtension ( assembly.Location ));
            }

            // Unmarked foreign assemblies get a source built around the Assembly object itself
            // rather than a file name.
            return new LanguageSources.AssemblyTextSource ( assembly );
        }
    }
}
