using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace ErrorInterop
{
    /// <summary>
    /// The fixed GUID is the COM identity native clients bind to. Changing it, or the member order
    /// of this AutoDual interface, breaks those clients.
    /// </summary>
    [Guid("64B57C72-A894-40c5-9774-6FC374162BC2")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class PluginCommunicatorProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluginCommunicatorProvider()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        /// <summary>
        /// Hands COM callers the same shared communicator that CheckResult reads from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPluginCommunicator GetCommunicator()
        {
            IPluginCommunicator pluginCommunicator = PluginCommunicator.GetInstance();            
            return pluginCommunicator;
        }        
    }
}
