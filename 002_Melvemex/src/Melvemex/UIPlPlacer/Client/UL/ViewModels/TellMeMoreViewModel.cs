/*
 * Backs an information dialog about schedules. Its constructor fetches the user settings and
 * translator from the service registry and fills the title, both button texts and the information
 * text for the current language. Each text setter raises a property-changed notification.
 * TellMeMoreCommand looks for a document in the folder of the assembly that holds this code,
 * chosen by the user's language with a fixed fallback, and passes its path to Process.Start.
 */
using System.IO;
using Melvemex.Apps.PresentationFramework.MVVM;

using System.Reflection;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class TellMeMoreViewModel : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
        private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore _settingsManager;
        private readonly TextServices.ITextTranslator _translationManager;

		private string _closeButtonText;

        private string _infoAboutSchedules;

        private string _tellMeMoreButtonText;
        

        /// <summary>
        /// Unlike the properties in SchedulesViewModel, these setters raise RaisePropertyChanged,
        /// so a bound view picks up text assigned after binding.
        /// </summary>
        public string CloseButtonText
        {
            get
            {
                return _closeButtonText;

            }
            set
            {
                _closeButtonText = value;
                RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5252));
            }
        }

        public string InfoAboutSchedules
        {
            get
            {
                return _infoAboutSchedules;
            }
            set
            {
                _infoAboutSchedules = value;
                RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5286));
            }
        }

        public string TellMeMoreButtonText
        {
            get
            {
                return _tellMeMoreButtonText;
            }
            set
            {
                _tellMeMoreButtonText = value;
                RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5326));
            }
        }

		private DialogCommands.DialogCommand _tellMeMoreCommand;

		public DialogCommands.DialogCommand TellMeMoreCommand
		{
			get
			{
				return _tellMeMoreCommand;
			}

			private set
			{
				_tellMeMoreCommand = value;
			}
		}





		/// <summary>
		/// Both services must be in place before LoadStrings runs, because it reads the language
		/// and translates with them.
		/// </summary>
		public TellMeMoreViewModel()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			this._settingsManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._translationManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<TextServices.ITextTranslator>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this.LoadStrings();
            TellMeMoreCommand = new DialogCommands.DialogCommand(OpenSchedules, null);
		}

		/// <summary>
		/// Any exception, such as a missing file or a failed launch, is caught and ignored, so the
		/// command then does nothing.
		/// </summary>
		private void OpenSchedules()
		{
			try
			{
				string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
				// The format string receives the assembly's file name without its extension as the
				// first argument and the current language as the second, so each language can have
				// its own file beside the assembly.
				string text = Path.Combine(directoryName, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4774), fileNameWithoutExtension, _settingsManager.Language));
				// Only the language-specific path is checked for existence. If the fallback file
				// is also absent, Process.Start fails and the catch absorbs the error.
				if (!File.Exists(text))
				{
					text = Path.Combine(directoryName, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4774), fileNameWithoutExtension, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)));
				}

				System.Diagnostics.Process.Start(text);
			}
			catch
			{

			}
		}

		/// <summary>
		/// Each text goes through its property setter, so all four raise change notifications,
		/// including WindowTitle if BaseViewModel's setter raises one.
		/// </summary>
		private void LoadStrings()
        {
            string language = _settingsManager.Language;
            WindowTitle = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420232, language);

            TellMeMoreButtonText = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420244, language);
            CloseButtonText = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420245, language);
            InfoAboutSchedules = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420246, language);
        }
    }
}
