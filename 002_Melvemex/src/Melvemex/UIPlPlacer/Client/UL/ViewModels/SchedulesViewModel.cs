/*
 * Drives a dialog where the user picks which schedules to create: piping, pipe fittings and
 * bendable piping. The constructor pulls its services from the service registry, fills the label
 * and button texts for the current language and sets the starting check states. It then wires the
 * Create and Cancel commands. Create asks the schedule manager for one schedule per checked box,
 * then passes the subscription flag and provider list to the bendable-schedule settings, records a
 * usage event and closes the dialog with a positive result. Cancel closes it with a negative
 * result.
 */
using System;
using System.Collections.Generic;
using Melvemex.Apps.PresentationFramework.MVVM;
using Melvemex.UIPlPlacer.Client.UL.Enums;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class SchedulesViewModel : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
        /// <summary>
        /// Kept only so Create can hand it to SetFilters unchanged.
        /// </summary>
        private readonly bool _hasTrialSubscription;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so changes the caller makes before Create
        /// runs are what SetFilters receives.
        /// </summary>
        private readonly List<string> _availableArticleProviders;
        private readonly BendableScheduleSettings.IBendableScheduleParamsSetter _bendableScheduleParamsSetter;
        private readonly PlacerContracts.IScheduleManager _scheduleManager;
        private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore _settingsManager;
        private readonly TextServices.ITextTranslator _translationManager;
        private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker _analyticsManager;
        private readonly CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP _brandingModel;

		private string _cancelButtonText;

		public string CancelButtonText
		{
			get
			{
				return _cancelButtonText;
			}

			private set
			{
				_cancelButtonText = value;
			}
		}


		private DialogCommands.DialogCommand _cancelCommand;

		public DialogCommands.DialogCommand CancelCommand
		{
			get
			{
				return _cancelCommand;
			}

			private set
			{
				_cancelCommand = value;
			}
		}


		private string _createButtonText;

		public string CreateButtonText
		{
			get
			{
				return _createButtonText;
			}

			private set
			{
				_createButtonText = value;
			}
		}


		private DialogCommands.DialogCommand _createCommand;

		public DialogCommands.DialogCommand CreateCommand
		{
			get
			{
				return _createCommand;
			}

			private set
			{
				_createCommand = value;
			}
		}


		private bool _isPipingBendableChecked;

		public bool IsPipingBendableChecked
		{
			get
			{
				return _isPipingBendableChecked;
			}

			set
			{
				_isPipingBendableChecked = value;
			}
		}


		private bool _isPipeFittingsChecked;

		public bool IsPipeFittingsChecked
		{
			get
			{
				return _isPipeFittingsChecked;
			}

			set
			{
				_isPipeFittingsChecked = value;
			}
		}



		private bool _isPipingChecked;

		public bool IsPipingChecked
		{
			get
			{
				return _isPipingChecked;
			}

			set
			{
				_isPipingChecked = value;
			}
		}



		private string _pipeFittingsCheckBoxText;

		public string PipeFittingsCheckBoxText
		{
			get
			{
				return _pipeFittingsCheckBoxText;
			}

			private set
			{
				_pipeFittingsCheckBoxText = value;
			}
		}


		private string _pipingBendableCheckBoxText;

		public string PipingBendableCheckBoxText
		{
			get
			{
				return _pipingBendableCheckBoxText;
			}

			private set
			{
				_pipingBendableCheckBoxText = value;
			}
		}


		private string _pipingCheckBoxText;

		public string PipingCheckBoxText
		{
			get
			{
				return _pipingCheckBoxText;
			}

			private set
			{
				_pipingCheckBoxText = value;
			}
		}


		private string _selectSchedulesLabelText;

		public string SelectSchedulesLabelText
		{
			get
			{
				return _selectSchedulesLabelText;
			}

			private set
			{
				_selectSchedulesLabelText = value;
			}
		}



		/// <summary>
		/// The order matters: every service field must be filled before LoadStrings and
		/// CheckSchedulesStatus use them. InitCommands comes last, so the commands see the starting
		/// check states.
		/// </summary>
		public SchedulesViewModel(bool hasTrialSubscription, List<string> availableArticleProviders)
        {
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			this._bendableScheduleParamsSetter = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<BendableScheduleSettings.IBendableScheduleParamsSetter>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._scheduleManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacerContracts.IScheduleManager>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._settingsManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._translationManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<TextServices.ITextTranslator>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._analyticsManager = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			this._brandingModel = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            // The services have already been fetched by this point, so a null list still costs the
            // registry lookups before the ArgumentNullException is thrown.
            if (availableArticleProviders == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5370));
            }

            this._hasTrialSubscription = hasTrialSubscription;
            this._availableArticleProviders = availableArticleProviders;
            this.LoadStrings();
            CheckSchedulesStatus();
            InitCommands();
        }


        private void Cancel()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Only the bendable box depends on state: it starts checked when the schedule manager
        /// reports a bendable schedule template. Piping and fittings always start checked, so
        /// Create can run as soon as the dialog opens.
        /// </summary>
        private void CheckSchedulesStatus()
        {
            IsPipingBendableChecked = _scheduleManager.HasScheduleTemplate(ScheduleType.BendableSchedule);
            IsPipingChecked = true;
            IsPipeFittingsChecked = true;
        }

        /// <summary>
        /// Serves as the Create command's can-execute test. It is false only when all three boxes
        /// are unchecked.
        /// </summary>
        private bool CanCreate()
        {
            return IsPipingChecked || IsPipeFittingsChecked || IsPipingBendableChecked;
        }

        /// <summary>
        /// Schedules are created in a fixed order: piping, then fittings, then bendable. Each
        /// unchecked box skips its call. For example, with piping and bendable checked and fittings
        /// unchecked, CreateSchedule runs twice, with 14 and then with 9 as its second argument.
        /// </summary>
        private void Create()
        {
            if (IsPipingChecked)
            {
                _scheduleManager.CreateSchedule(ScheduleType.PipingSchedule, 14);
            }

            if (IsPipeFittingsChecked)
            {
                _scheduleManager.CreateSchedule(ScheduleType.FittingsSchedule, 12);
            }

            if (IsPipingBendableChecked)
            {
                _scheduleManager.CreateSchedule(ScheduleType.BendableSchedule, 9);
            }

            // The filters are set and the event is tracked once per Create, however many schedules
            // were made, and neither happens if no box is checked.
            if (IsPipingChecked || IsPipeFittingsChecked || IsPipingBendableChecked)
            {
                _bendableScheduleParamsSetter.SetFilters(_hasTrialSubscription, _availableArticleProviders);

                _analyticsManager.TrackEvent(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5424), string.Empty);
            }
            
            // Set even when no box was checked, so a Create that bypasses CanCreate still closes
            // the dialog as accepted.
            DialogResult = true;
        }

        private void InitCommands()
        {
            // Cancel gets no can-execute predicate, while Create is gated by CanCreate.
            CancelCommand = new DialogCommands.DialogCommand(Cancel, null);
            CreateCommand = new DialogCommands.DialogCommand(Create, CanCreate);
        }

        private void LoadStrings()
        {
            // The branding model's value is formatted once and reused as the prefix of all three
            // checkbox labels.
            string brandName = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5458), _brandingModel.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE());

            // The language is read once, so every text in this pass comes from the same language
            // even if the setting changes midway.
            string language = _settingsManager.Language;
            CancelButtonText = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420175, language);
            CreateButtonText = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420229, language);
            // Each checkbox label is the brand prefix, then the string returned for 5490, then the
            // translated text for that schedule type.
            PipeFittingsCheckBoxText = brandName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420235, language);
            PipingBendableCheckBoxText = brandName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420324, language);
            PipingCheckBoxText = brandName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420234, language);
            SelectSchedulesLabelText = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420233, language);
            // WindowTitle comes from BaseViewModel. The same key, 1347420232, is used for the
            // title in TellMeMoreViewModel.
            WindowTitle = _translationManager.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420232, language);
        }
    }
}
