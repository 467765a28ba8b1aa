/*
 * Holds three fixed strings describing a version: the version value, a name, and a description.
 * The constructor takes them in the order version, name, description, which differs from the order
 * the fields are declared. Each value is read back unchanged through its accessor.
 */
using System.Runtime.CompilerServices;

namespace Versioning
{
    internal class VersionInfo
    {
        private readonly string description;
        private readonly string name;
        private readonly string version;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VersionInfo(string version, string name, string description)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.version = version;
            this.name = name;
            this.description = description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDescription()
        {
            return description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName()
        {
            return name;
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
        }
    }
}
