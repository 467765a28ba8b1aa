using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DFIAHOECOFLNIKNAEANCFMIMOONCNIGLJJIO
{
    /// <summary>
    /// Rebuilds settings and translations when the store reports a change. Otherwise it does a
    /// one-time initial step for the process.
    /// </summary>
    public class GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH
    {
        private readonly AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO _settingsStore;
        /// <summary>
        /// The flag is static, so the initial step runs at most once per process, across all
        /// instances.
        /// </summary>
        private static bool _isFirstRun;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            _isFirstRun = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH(AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO settingsStore)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            if (settingsStore == null)
            {
                throw new ArgumentNullException();
            }
            _settingsStore = settingsStore;
        }

        /// <summary>
        /// Builds the settings view model from the current translations. It also clears a flag in
        /// the store by passing false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsViewModel KHABFNKEDDCNOPCDMCOCNPFMCCELPNDODOML()
        {
            IList<DTOLocalizationTranslation> translations = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<LFPILCBFEBKHAPAGGBEFMELIPKMCJAIKPHGC.AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.NKBFJOGLPANGCCBCAFDOPGGKEAAIIGMKJLFH();
            SettingsViewModel viewModel = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.DDGPPHEIPIBCBCHMJMBEDJHKFCLCNKODFIKI>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.SettingsView(translations);
            // The flag is cleared only after the view model has been built. If building throws,
            // the flag stays set.
            _settingsStore.ENCNOAAOLJGKKDBBBMLEOBHGANEFEFEJNCBL(false);
            return viewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ONPHFMNFNIJBFKOGHFANDFICDICKOGABMEAI()
        {
            // If either check reports a change, the store is rebuilt and the initial step is
            // skipped, because the flag is cleared here.
            if (_settingsStore.BPECMBGJCKFFCCKGBLAGKCLBNHIDLDLGGNBI() || _settingsStore.FJMBFJOHDENCMKDONICPFGNOKMDAPMAIAHCK())
            {
                KHABFNKEDDCNOPCDMCOCNPFMCCELPNDODOML();
                _settingsStore.PIFMGJGPKFNONELBEIIACFIHLGGKNIDDIOFE();
                _isFirstRun = false;
            }
            // Reached with the flag still set only on the first call, and only when nothing had
            // changed.
            if (_isFirstRun)
            {
                _settingsStore.ONPHFMNFNIJBFKOGHFANDFICDICKOGABMEAI();
                _isFirstRun = false;
            }
        }
    }
}
