/*
 * Acts as a settings source that holds no data, answering every lookup as if no key had children
 * or text, with a version of zero.
 */
namespace SettingsSources
{
    using System;

    public class EmptyTextSource : SettingsSource
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmptyTextSource(String prefix)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetChildCount(String key)
        {
            // A count of zero means a loop over child indexes from zero runs no times for any key.
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String GetChildName(String key, int index)
        {
            // Any index, even a negative one, gets the empty string rather than an exception.
            return String.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String GetString(String key)
        {
            // Every key reads as the empty string, never null.
            return String.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetVersion()
        {
            return 0;
        }
    }
}
