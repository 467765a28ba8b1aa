using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using ServiceLocation;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ClientHelpers
{
    /// <summary>
    /// Rebuilds settings and translations when the store reports a change. Otherwise it does a
    /// one-time initial step for the process.
    /// </summary>
    public class SettingsRefresher
    {
        private readonly IUserSettingsStore _settingsStore;
        /// <summary>
        /// The flag is static, so the initial step runs at most once per process, across all
        /// instances.
        /// </summary>
        private static bool _isFirstRun;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SettingsRefresher()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            _isFirstRun = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsRefresher(IUserSettingsStore settingsStore)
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
        public SettingsViewModel ShowSettingsDialog()
        {
            IList<DTOLocalizationTranslation> translations = ServiceRegistryProvider.GetInstance()
.GetService<WebApiClients.IWebApiServiceClient>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.GetTranslations();
            SettingsViewModel viewModel = ServiceRegistryProvider.GetInstance()
.GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.SettingsView(translations);
            // The flag is cleared only after the view model has been built. If building throws,
            // the flag stays set.
            _settingsStore.SetSettingsWindowRequested(false);
            return viewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshSettings()
        {
            // If either check reports a change, the store is rebuilt and the initial step is
            // skipped, because the flag is cleared here.
            if (_settingsStore.IsSettingsInputRequired() || _settingsStore.IsSettingsWindowRequested())
            {
                ShowSettingsDialog();
                _settingsStore.WriteSettingsFile();
                _isFirstRun = false;
            }
            // Reached with the flag still set only on the first call, and only when nothing had
            // changed.
            if (_isFirstRun)
            {
                _settingsStore.RefreshSettings();
                _isFirstRun = false;
            }
        }
    }
}
