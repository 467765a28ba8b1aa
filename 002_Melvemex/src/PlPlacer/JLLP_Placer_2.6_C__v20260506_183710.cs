/*
 * Holds a fixed record of one module: a name, its loaded Assembly, a description and a location.
 * The constructor checks these once, and the four getters only read them back; every field is
 * readonly, so a descriptor never changes after construction.
 */
namespace PlPlacer {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    public class ModuleDescriptor {
        /// <summary>
        /// May be null or empty, since the constructor checks every argument except this one.
        /// </summary>
        readonly string description;
        readonly System.Reflection.Assembly assembly;
        readonly string location;
        readonly string name;

        /// <summary>
        /// NoInlining stops the JIT from merging this and each getter into callers, so each stays
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleDescriptor(string name, System.Reflection.Assembly assembly, string description, string location) {
            // Runs before any argument check, so it happens even when a check below throws.
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // Whitespace-only text is rejected too, still as ArgumentNullException; a name of " "
            // throws here.
            if (string.IsNullOrWhiteSpace(name)) {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199938));
            }
            if (assembly == null) {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199948));
            }
            if (string.IsNullOrWhiteSpace(location)) {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199976));
            }
            this.name = name;
            this.assembly = assembly;
            this.description = description;
            this.location = location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDescription() {
            // Returns exactly what was passed in, null included.
            return description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Reflection.Assembly GetAssembly() {
            return assembly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLocation() {
            return location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName() {
            return name;
        }
    }
}
