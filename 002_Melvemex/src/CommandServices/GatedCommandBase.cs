using ServiceLocation;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL;
using System.Runtime.CompilerServices;

namespace CommandServices
{
    /// <summary>
    /// Base for startup. Subclasses supply the two setup steps, which run only after the rule check
    /// passes and the settings refresh has run.
    /// </summary>
    public abstract class GatedCommandBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GatedCommandBase()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        protected abstract void EndUsageTracking();
        protected abstract void BeginUsageTracking();

        /// <summary>
        /// Returns true only when the whole startup sequence ran. It returns false if the first
        /// check fails or the rule check throws the caught exception type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryRunCommand()
        {
            // Every service here is resolved from the same container with the same key. The rule
            // check is attempted only when this first check returns true.
            if (ServiceRegistryProvider.GetInstance()
.GetService<SignIn.ISignInSession>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).Login())
            {
                KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM ruleCheck = ServiceRegistryProvider.GetInstance().GetService<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
                // This call comes before the try block. An exception thrown here is not caught
                // below and propagates to the caller.
                ruleCheck.GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();
                try
                {
                    // Only the exception type named in the catch is handled. Any other exception
                    // propagates, and no setup step has run at that point.
                    ruleCheck.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
                }
                catch (FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN)
                {
                    // Reports the failure using a value taken from a second resolved service.
                    // Setup is then abandoned, so the settings refresh and both setup steps are
                    // skipped.
                    ServiceRegistryProvider.GetInstance()
.GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.PFGBKPDAODCEDJNBBIOCOLEEKODPDDJDIAKA(ServiceRegistryProvider.GetInstance()
.GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE(), OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8982));
                    return false;
                }
                // Settings and translations are refreshed before the setup steps run, so those
                // steps see current values.
                ClientHelpers.SettingsRefresher settingsRefresher = new ClientHelpers.SettingsRefresher(ServiceRegistryProvider.GetInstance()
.GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)));
                settingsRefresher.RefreshSettings();
                // The second abstract step runs before the first. Subclasses may rely on this
                // order.
                BeginUsageTracking();
                EndUsageTracking();
                // This final call runs only after both setup steps have returned without throwing.
                ServiceRegistryProvider.GetInstance()
.GetService<ICommandBody>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.Run();
                return true;
            }
            return false;
        }
    }
}
