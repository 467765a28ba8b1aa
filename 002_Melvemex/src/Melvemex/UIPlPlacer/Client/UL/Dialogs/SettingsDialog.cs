using System;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using DFIAHOECOFLNIKNAEANCFMIMOONCNIGLJJIO;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using PlPlacer.Settings;

namespace Melvemex.UIPlPlacer.Client.UL.Dialogs
{
    /// <summary>
    /// The settings dialog opened from the hamburger menu: the same job as
    /// <see cref="GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH"/> (localizations fetched, view shown through
    /// the window manager, asked-for flag cleared), over the user settings store.
    /// </summary>
    public class SettingsDialog
    {
        private readonly GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH _settingsWindow;

        /// <summary>The settings manager has to be the add-in's settings store (its readable face).</summary>
        public SettingsDialog(ISettingsManager settingsManager)
        {
            var store = settingsManager as AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO;
            if (store == null)
            {
                throw new ArgumentException(nameof(settingsManager));
            }
            _settingsWindow = new GBOGOEACDACCKKMPDBKMOMBBEEAMGCPLBMPH(store);
        }

        /// <summary>Shows the dialog; the view model tells what was saved.</summary>
        public SettingsViewModel ShowDialog() => _settingsWindow.KHABFNKEDDCNOPCDMCOCNPFMCCELPNDODOML();
    }
}
