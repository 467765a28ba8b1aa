namespace NodeSolverViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Melvemex.Apps.PresentationFramework.MVVM;
	using Melvemex.NodeSolver.TransferLayer.DTO;
	using Melvemex.NodeSolver.TransferLayer.Enums;

	public partial class SolutionSelectionViewModel : BaseViewModel
	{
		private readonly DTOVirtualNodeSolution virtualNodeSolution;

		private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore
			userSettings;

		private readonly TextServices.ITextTranslator translator;

		private string availableSolutions;
		private bool bReasonOfNotSolution;

		private string cancelButtonText;
		private ObservableCollection<DisplayedSolution> observableCollectionOfCompletedDisplayedElement;

		private string okButtonText;

		private DialogCommands.DialogCommand okCommand;

		public List<DTOSolutionFamilyInfo>				SelectedSolution;
		private string reasonOfNotSolution;

		private DisplayedSolution selectedCompletedDisplayedElement;

		public SolutionSelectionViewModel(DTOVirtualNodeSolution solution)
		{
			// Runs before any field is read; DisplayedSolution and DisplayedFamily make the same
			// call first in their constructors.
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// The settings and the translator are fetched with the same argument, and
			// InitializeTexts reads userSettings.Language, so both must be assigned before
			// InitializeTexts runs.
			userSettings = ServiceLocation.ServiceRegistryProvider.GetInstance()
				.GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(
					MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
			translator = ServiceLocation.ServiceRegistryProvider.GetInstance()
				.GetService<
					TextServices.ITextTranslator>(
					MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

			// Commands and texts are set before the early return, so the buttons and labels are
			// ready even when no combination is listed.
			InitializeCommands();
			InitializeTexts();

			BReasonOfNotSolution = false;

			var accessFlag = solution.NodeSolverAccessFlag.AccessFlagEnum;
			// A denied node and an accessible node with zero combinations both end here; the list
			// stays null and the reason text is shown instead, so the window must bind to
			// BReasonOfNotSolution rather than to list emptiness.
			if (accessFlag != NodeSolverAccessFlagEnum.OK || solution.Solutions.Count == 0)
			{
				ReasonOfNotSolution = solution.NodeSolverAccessFlag.Reason;
				BReasonOfNotSolution = true;
				return;
			}

			// Only set when a list is built, so ExecuteOk can rely on it only while the list
			// exists; on the no-solution path it stays null.
			virtualNodeSolution = solution;

			ObservableCollectionOfCompletedDisplayedElement = CreateDisplayedSolutions(solution);
		}

		public string AvailableSolutions
		{
			get => availableSolutions;
			set
			{
				availableSolutions = value;
				RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4998));
			}
		}

		public bool BReasonOfNotSolution
		{
			get => bReasonOfNotSolution;
			set
			{
				bReasonOfNotSolution = value;
				RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5038));
			}
		}

		public string CancelButtonText
		{
			get => cancelButtonText;
			private set
			{
				cancelButtonText = value;
				RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5082));
			}
		}

		public ObservableCollection<DisplayedSolution> ObservableCollectionOfCompletedDisplayedElement
		{
			get => observableCollectionOfCompletedDisplayedElement;
			set
			{
				observableCollectionOfCompletedDisplayedElement = value;
				RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5118));
			}
		}

		public string OkButtonText
		{
			get => okButtonText;
			private set
			{
				okButtonText = value;
				RaisePropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5216));
			}
		}

		public DialogCommands.DialogCommand OkCommand
		{
			get => okCommand;
			private set => okCommand = value;
		}

		/// <summary>
		/// No change notification is raised here, so the reason text has to be set while the
		/// constructor runs, before the window binds to it.
		/// </summary>
		public string ReasonOfNotSolution
		{
			get => reasonOfNotSolution;
			set => reasonOfNotSolution = value;
		}

		/// <summary>
		/// No change notification is raised here; the binding writes the user's pick into this
		/// property, and CanExecuteOk reads it.
		/// </summary>
		public DisplayedSolution SelectedCompletedDisplayedElement
		{
			get => selectedCompletedDisplayedElement;
			set => selectedCompletedDisplayedElement = value;
		}

		/// <summary>
		/// OK stays disabled until a row is chosen, which keeps ExecuteOk from reading a null
		/// selection.
		/// </summary>
		private bool CanExecuteOk() => SelectedCompletedDisplayedElement != null;

		private ObservableCollection<DisplayedSolution>
			CreateDisplayedSolutions(DTOVirtualNodeSolution solution)
		{
			var displayedSolutions = new ObservableCollection<DisplayedSolution>();

			foreach (var familyInfos in solution.Solutions)
			{
				var details = new ObservableCollection<DisplayedFamily>();
				// A combination with no parts yields an empty name and an empty details list, yet
				// still gets a row.
				var fullName = string.Empty;

				foreach (var familyInfo in familyInfos)
				{
					// The separator is appended after every part, the last one too; two parts give
					// "A" + sep + "B" + sep.
					fullName += familyInfo.TrackingInfo.NameTranslated + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5244);
					var family = new DisplayedFamily(familyInfo.TrackingInfo.NameTranslated,
						familyInfo.TrackingInfo.ArticleProvider, familyInfo.TrackingInfo.ProductLineTranslated,
						familyInfo.TrackingInfo.ProductSeries, translator,
						userSettings);
					details.Add(family);
				}

				// IndexOf finds the first equal entry, so if the same list object appears twice in
				// Solutions, both rows carry the first index. For three combinations the rows
				// normally carry 0, 1 and 2.
				displayedSolutions.Add(new DisplayedSolution(solution.Solutions.IndexOf(familyInfos), fullName, details));
			}

			return displayedSolutions;
		}

		private void InitializeCommands() => OkCommand =
			new DialogCommands.DialogCommand(ExecuteOk,
				CanExecuteOk);

		private void InitializeTexts()
		{
			var language = userSettings.Language;

			WindowTitle = ServiceLocation.ServiceRegistryProvider.GetInstance()
				.GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(
					MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).CHIMJMEOPGNKMAPCFDCKABLPMOJLINODPMKL();

			CancelButtonText = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420175, language);
			OkButtonText = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420227, language);
			AvailableSolutions = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420247, language);
		}

		private void ExecuteOk()
		{
			var selected = SelectedCompletedDisplayedElement;
			// The stored index points back into the same Solutions list the rows were built from,
			// so SelectedSolution is that exact list of parts and not a copy made for display.
			SelectedSolution = virtualNodeSolution.Solutions[
				selected.GetSolutionIndex()];
			// Setting DialogResult closes the window with a positive result; SelectedSolution must
			// be assigned before this.
			DialogResult = true;
		}

		/// <summary>
		/// One row in the list: the joined part names, the parts themselves, and the position of
		/// the combination in the node's solution list.
		/// </summary>
		public class DisplayedSolution
		{
			private ObservableCollection<DisplayedFamily> details;
			private string fullName;
			private int    solutionIndex;

			public DisplayedSolution(int index, string name,
				ObservableCollection<DisplayedFamily> families)
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
				SetSolutionIndex(index);
				FullName = name;
				Details = families;
			}

			public ObservableCollection<DisplayedFamily> Details
			{
				get => details;
				set => details = value;
			}

			public string FullName
			{
				get => fullName;
				set => fullName = value;
			}

			public int GetSolutionIndex() => solutionIndex;

			public void SetSolutionIndex(int value) => solutionIndex = value;
		}

		/// <summary>
		/// One part of a combination, holding its values and the translated labels shown beside
		/// them.
		/// </summary>
		public class DisplayedFamily
		{
			private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore
				userSettings;

			private readonly TextServices.ITextTranslator
				translator;

			private string articleProvider;
			private string manufacturerText;
			private string name;
			private string productLine;
			private string productLineText;
			private string series;
			private string seriesText;

			public DisplayedFamily(string familyName, string familyArticleProvider, string familyProductLine, string familySeries,
				TextServices.ITextTranslator familyTranslator,
				AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore familyUserSettings)
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
				// Both dependencies are needed by InitializeTexts at the end of the constructor,
				// so they are checked before anything is assigned.
				if (familyTranslator == null) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9200));
				if (familyUserSettings == null) throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9252));

				Name                                         = familyName;
				ArticleProvider                              = familyArticleProvider;
				ProductLine                                  = familyProductLine;
				Series                                       = familySeries;
				translator                                   = familyTranslator;
				userSettings = familyUserSettings;

				InitializeTexts();
			}

			public string ArticleProvider
			{
				get => articleProvider;
				set => articleProvider = value;
			}

			public string ManufacturerText
			{
				get => manufacturerText;
				set => manufacturerText = value;
			}

			public string Name
			{
				get => name;
				set => name = value;
			}

			public string ProductLine
			{
				get => productLine;
				set => productLine = value;
			}

			public string ProductLineText
			{
				get => productLineText;
				set => productLineText = value;
			}

			public string Series
			{
				get => series;
				set => series = value;
			}

			public string SeriesText
			{
				get => seriesText;
				set => seriesText = value;
			}

			private void InitializeTexts()
			{
				// The labels are built once, here; changing the language afterwards does not
				// update an existing row.
				var language = userSettings.Language;

				ProductLineText = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420201, language);
				// The product line and manufacturer labels get the same suffix; the series label
				// gets none.
				ProductLineText += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9286);

				ManufacturerText = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420197, language);
				ManufacturerText += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9286);

				SeriesText = translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420248, language);
			}
		}
	}
}
