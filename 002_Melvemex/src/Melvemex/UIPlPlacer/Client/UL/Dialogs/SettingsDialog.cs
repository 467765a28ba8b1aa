using System;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using ClientHelpers;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using PlPlacer.Settings;

namespace Melvemex.UIPlPlacer.Client.UL.Dialogs
{
    /// <summary>
    /// The settings dialog opened from the hamburger menu: the same job as
    /// <see cref="SettingsRefresher"/> (localizations fetched, view shown through
    /// the window manager, asked-for flag cleared), over the user settings store.
    /// </summary>
    public class SettingsDialog
    {
        private readonly SettingsRefresher _settingsWindow;

        /// <summary>The settings manager has to be the add-in's settings store (its readable face).</summary>
        public SettingsDialog(ISettingsManager settingsManager)
        {
            var store = settingsManager as IUserSettingsStore;
            if (store == null)
            {
                throw new ArgumentException(nameof(settingsManager));
            }
            _settingsWindow = new SettingsRefresher(store);
        }

        /// <summary>Shows the dialog; the view model tells what was saved.</summary>
        public SettingsViewModel ShowDialog() => _settingsWindow.ShowSettingsDialog();
    }
}
