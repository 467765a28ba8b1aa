/*
 * Backs the main selection window of the content placer: the user picks a manufacturer (article
 * provider), a product line, a product group and a system type, then refines the article through
 * per-property selector controls before placing it. Each selection setter cascades into the next
 * level, so a provider change loads lines, a line change loads groups and system types, and a
 * group change fetches selectable property values from the web API. A saved ProductLinePlacer
 * steers only the cascade run during construction. Placing hands this view model to the content
 * placer, and closing saves the configuration unless an error or a running placement intervenes.
 */
using Melvemex.PlPlacer.Client.BL;
using Melvemex.PlPlacer.Client.BL.ProductLinePlacer;
using Commands;
using Melvemex.PlPlacer.Shared;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.PlPlacer.UIClient.BL;
using Melvemex.PlPlacer.UIClient.UL.Util;
using Melvemex.PlPlacer.UIClient.UL.Windows;
using Melvemex.UIPlPlacer.Client.UL.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Melvemex.Apps.PresentationFramework.MVVM;
using PlPlacer.Translation;
using Melvemex.PlPlacer.Client.BL.Attributes;
using Melvemex.PlPlacer.Client.Initialization;
using Melvemex.SubscriptionSystem.Enums;
using Application = System.Windows.Application;
using Size = System.Windows.Size;
using Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows;
using ToolTip = System.Windows.Controls.ToolTip;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    /// <summary>
    /// LoadStrings fills the text properties from the translation dictionary in the settings
    /// manager's language. It runs again, together with a fresh provider read, when the hamburger
    /// view model raises LanguageLocalizationChanged. Selection state lives in the Selected*
    /// fields: each setter ignores an unchanged value and otherwise runs the matching On*Changed
    /// method, which may in turn set the next level's selection.
    /// </summary>
    public class MainFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Fallback base address that AlviNixUrl uses when the application settings hold nothing,
        /// or only whitespace, under APPLICATION_CONFIG_BASE_URL.
        /// </summary>
        private const string DEFAULT_BASE_URL = "https://www.contentportal.example/";
        /// <summary>
        /// Path and start of the query that AlviNixUrl appends to the base address; the
        /// manufacturer and sender parameters follow it, each joined with '&amp;'.
        /// </summary>
        private const string MC_REQUEST_CONTENT_URL = "contact/requestappcontent?appId=";

        /// <summary>
        /// Branding model resolved once in the constructor. It supplies the client id and the
        /// website URL, and OnArticleProviderIdChanged replaces its client id whenever the provider
        /// selection changes.
        /// </summary>
        private readonly CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP _brandingModel;
        /// <summary>
        /// Gates generic-mode features through IsGenericLocked and raises OnStoreEvent, to which
        /// StoreAction is attached only for the duration of subscription prompts and checks.
        /// </summary>
        private readonly ClientSubscriptionService _clientSubscriptionService;
        private readonly SettingsManager _settingsManager;
        private readonly SubscriptionService _subscriptionService;
        /// <summary>
        /// String obtained once from the exception handler. The selection setters pass it as the
        /// first argument to ExceptionToFile.WriteToFile when their change handlers throw;
        /// GetConfiguration logs to ERROR_LOG_FILENAME instead.
        /// </summary>
        private readonly string _handledClientExceptionHandling;
        private readonly CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IHostPlatform _platformService;
        private readonly TranslationManager _translationManager;
        /// <summary>
        /// Source of providers, product lines, product groups and the per-category metadata that
        /// defines which values each selector control offers.
        /// </summary>
        private readonly WebApiClient _webApiClient;

        /// <summary>
        /// Configuration saved by an earlier session. It is assigned only in the constructor and
        /// cleared there once ReadArticleProvider has used it.
        /// </summary>
        private readonly ProductLinePlacer _productLinePlacient;
        /// <summary>
        /// Receives this view model in PlaceArticle and performs the placement.
        /// </summary>
        private readonly PlacerContracts.IContentPlacer _placer;
        private ObservableCollection<DTOArticleProvider> _articleProviders;
        /// <summary>
        /// False when the selected generic-mode provider cannot be used. It then drives the
        /// subscribe prompt in ComponentDispatcher_ThreadIdle and is passed into every new selector
        /// control.
        /// </summary>
        private bool _bManufacturerCanBeUsed;
        /// <summary>
        /// Makes the subscribe prompt for a locked provider appear only once per provider
        /// selection: ComponentDispatcher_ThreadIdle sets it and OnArticleProviderIdChanged clears
        /// it.
        /// </summary>
        private bool _bWasShown;
        private string _cancelButtonText;
        private string _createMenuItemText;
        private HamburgerViewModel _hamburgerViewModel;
        private bool _isFlowpath;
        private bool _isPlaceButtonEnabled;
        private bool _isToolTipOnItemEnabled;
        private string _manufacturerLabelText;
        private string _missingContentText;
        private string _needHelpText;
        private string _placeButtonText;
        private bool _placeInProgress;
        private string _productGroupLabelText;
        private ObservableCollection<DTOProductGroup> _productGroups;
        private string _productLineLabelText;
        private ObservableCollection<DTOProductLine> _productLines;
        private string _schedulesChildMenuItemText;
        /// <summary>
        /// Zero means no provider is selected. CanPlaceArticle and OnArticleProviderIdChanged only
        /// treat values above zero as a selection, while GetConfiguration rejects only negative
        /// values.
        /// </summary>
        private int _selectedArticleProviderId;
        private string _selectedProductGroupCode;
        /// <summary>
        /// Zero means no product line; OnProductLineIdChanged only loads groups and system types
        /// for a positive id.
        /// </summary>
        private int _selectedProductLineId;
        private string _selectedSystemTypeName;
        /// <summary>
        /// Replaced as a whole on each rebuild and never edited in place; OnSelectorControlsChanged
        /// reacts to the swap.
        /// </summary>
        private ObservableCollection<SelectorControlViewModel> _selectorControls;
        /// <summary>
        /// Count of selector controls at the last header-height reset. A rebuild with the same
        /// count keeps the measured header height, so the headers do not shrink and regrow.
        /// </summary>
        private int _selectorControlsNumber;
        /// <summary>
        /// Tallest header height reported so far by any selector control. Every control receives it
        /// as HeaderMinHeight so the headers line up; it is reset to zero on a width change or when
        /// the number of controls changes.
        /// </summary>
        private double _selectorHeaderHeight;
        /// <summary>
        /// Full width available to the selector row; SelectorItemsWidth divides it among the
        /// controls.
        /// </summary>
        private double _selectorWidth;
        private string _systemTypeLabelText;
        private ObservableCollection<DTOSystemType> _systemTypes;
        private string _tagsChildMenuItemText;
        private string _toolTipWarningOnlyInternationalAvailableText;
        private string _unlockAllManufacturersText;

        /// <summary>
        /// Resolves every service first, because LoadStrings, ReadArticleProvider and the selection
        /// handlers they trigger all use them. The remaining steps run in a fixed order: strings
        /// and commands, then reading the saved configuration, then the provider cascade against
        /// it, and only then clearing it and hooking up the hamburger events.
        /// </summary>
        public MainFormViewModel()
        {
            _brandingModel = ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>();
            _clientSubscriptionService = ViewModelLocator.Instance.Resolve<ClientSubscriptionService>();
            _settingsManager = ViewModelLocator.Instance.Resolve<SettingsManager>();
            _subscriptionService = ViewModelLocator.Instance.Resolve<SubscriptionService>();
            _placer = ViewModelLocator.Instance.Resolve<PlacerContracts.IContentPlacer>();
            _handledClientExceptionHandling = ViewModelLocator.Instance.Resolve<ExceptionHandler>().HandleExceptionsWithoutWindows(new ClientException());
            _platformService = ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IHostPlatform>();
            _translationManager = ViewModelLocator.Instance.Resolve<TranslationManager>();
            _webApiClient = ViewModelLocator.Instance.Resolve<WebApiClient>();

            // Starts as an empty collection because non-generic mode never replaces the provider
            // list, yet CanUnlockAllManufacturers, GetSelectedValues and the idle handler all
            // query it.
            _articleProviders = new ObservableCollection<DTOArticleProvider>();
            _isPlaceButtonEnabled = true;
            // Must exist before ReadArticleProvider: inside the cascade, an empty product-line
            // list reaches HamburgerViewModel.OpenSettings through
            // ShowNotSupportedLocalizationMessage.
            HamburgerViewModel = new HamburgerViewModel();

            LoadStrings();
            InitCommands();

            // IsRevitRunning takes the negated IsApplicationRevit result. The tag-package folder
            // is checked only on that same negated branch, so TagsCreationAvailability otherwise
            // stays false.
            IsRevitRunning = !_platformService.IsApplicationRevit();
            if (!_platformService.IsApplicationRevit())
            {
                CheckTagsCreationAvailability();
            }

            // A null result leaves the readonly field null. That makes SelectFromScratch true, so
            // every level picks its first entry instead of the saved one.
            ProductLinePlacer productLinePlacer = _settingsManager.ReadProductlinePlacer();
            if (productLinePlacer != null)
            {
                _productLinePlacient = productLinePlacer;
            }
            
            // Set before the provider cascade because non-generic mode never updates it, and
            // SetSelectorControlViewModels passes its value into each control it builds.
            ManufacturerCanBeUsed = true;

            // Runs the whole selection cascade synchronously while the saved configuration can
            // still steer it: provider, product line, product group, system type and selector
            // controls are all chosen here.
            ReadArticleProvider();
            // From here on ProductLinePlacer is null and SelectFromScratch is true. Later
            // selection changes therefore never read saved values, because GetSelectedValues reads
            // ProductLinePlacer.SelectedItems only when SelectFromScratch is false.
            _productLinePlacient = null;


            // Hooked up only after the initial cascade and removed again in Closing. Sign-out sets
            // a false dialog result, and a language change rereads the providers and strings.
            HamburgerViewModel.SignOut += OnSignOut;
            HamburgerViewModel.LanguageLocalizationChanged += OnLanguageLocalizationChanged;            

            ProgressBarViewModel = (Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ExtendedCircularProgressBarViewModel)ViewModelLocator.Instance.Resolve<Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ExtendedCircularProgressBarViewModel>();
        }

        /// <summary>
        /// Replacing the list resets SelectedArticleProviderId to zero before raising the change,
        /// so a later assignment of a real id always counts as a change and runs
        /// OnArticleProviderIdChanged. If the id was already zero, the reset does nothing.
        /// </summary>
        public ObservableCollection<DTOArticleProvider> ArticleProviders
        {
            get => _articleProviders;
            set
            {
                if (_articleProviders == value)
                {
                    return;
                }

                _articleProviders = value;
                SelectedArticleProviderId = 0;
                RaisePropertyChanged(nameof(ArticleProviders));
            }
        }

        public string CancelButtonText
        {
            get => _cancelButtonText;
            private set
            {
                _cancelButtonText = value;
                RaisePropertyChanged(nameof(CancelButtonText));
            }
        }

        public HamburgerViewModel HamburgerViewModel
        {
            get => _hamburgerViewModel;
            private set
            {
                _hamburgerViewModel = value;
                RaisePropertyChanged(nameof(HamburgerViewModel));
            }
        }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// True when at least one provider in the list is locked. An empty list gives false, as in
        /// non-generic mode.
        /// </summary>
        public bool CanUnlockAllManufacturers => ArticleProviders.Any(item => !item.CanBeUsed);

        public ICommand ClosingCommand { get; set; }

        public bool IsRevitRunning { get; private set; }

        public string CreateMenuItemText
        {
            get => _createMenuItemText;
            private set
            {
                _createMenuItemText = value;
                RaisePropertyChanged(nameof(CreateMenuItemText));
            }
        }

        private bool IsContactRole
        {
            // Compares claim values, not claim types, against the contact role name, ignoring
            // case. Any claim of the current principal that carries that value qualifies.
            get => ClaimsPrincipal.Current.Claims.Any(c => c.Value.Equals(ValidUserGroups.Instance.ContactRole, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsFlowpath
        {
            get => _isFlowpath;
            set
            {
                if (_isFlowpath == value)
                {
                    return;
                }
                _isFlowpath = value;
                RaisePropertyChanged(nameof(IsFlowpath));
            }
        }

        /// <summary>
        /// Resolved from the locator on every read rather than taken from _brandingModel.
        /// </summary>
        public bool IsGeneric => ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>().IsGeneric;

        /// <summary>
        /// Shown only when no provider is locked, the app runs in generic mode and the user holds
        /// the contact role. For example, a single locked provider hides it regardless of role.
        /// </summary>
        public bool IsHelpNeeded => !CanUnlockAllManufacturers && IsGeneric && IsContactRole;

        public bool IsPlaceButtonEnabled
        {
            get => _isPlaceButtonEnabled;
            set
            {
                _isPlaceButtonEnabled = value;
                RaisePropertyChanged(nameof(IsPlaceButtonEnabled));
            }
        }

        public bool IsToolTipOnItemEnabled
        {
            get => _isToolTipOnItemEnabled;
            set
            {
                _isToolTipOnItemEnabled = value;
                RaisePropertyChanged(nameof(IsToolTipOnItemEnabled));
            }
        }

        public ICommand LoadedCommand { get; private set; }

        public ImageSource Logo => ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>().Logo;

        public ImageSource WarningSymbol => GetImageFromXaml();

        /// <summary>
        /// The stream name is built from the WPF resource assembly's name plus the '.g.resources'
        /// suffix, but the stream is read from the executing assembly.
        /// </summary>
        private ImageSource GetImageFromXaml()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            String path = Application.ResourceAssembly.GetName().Name + ".g.resources";
            return assembly.GetManifestResourceStream(path).ToImageSource();
        }

        /// <summary>
        /// Set by the view. Timer_Elapsed uses it to marshal PlaceInProgress onto the UI thread, so
        /// it must be assigned before PlaceArticle runs.
        /// </summary>
        public Dispatcher MainFormDispatcher { private get; set; }

        public bool ManufacturerCanBeUsed
        {
            get => _bManufacturerCanBeUsed;
            private set
            {
                if (value == _bManufacturerCanBeUsed)
                {
                    return;
                }
                _bManufacturerCanBeUsed = value;
                RaisePropertyChanged(nameof(ManufacturerCanBeUsed));
            }
        }

        public string ManufacturerLabelText
        {
            get => _manufacturerLabelText;
            private set
            {
                _manufacturerLabelText = value;
                RaisePropertyChanged(nameof(ManufacturerLabelText));
            }
        }

        /// <summary>
        /// Loads the image from the application's packed resources on every read and returns null
        /// when no resource stream comes back.
        /// </summary>
        public ImageSource AlviNixLogo
        {
            get
            {
                var resource = Application.GetResourceStream(new Uri(@"/Resources/AlviNixLogo.png", UriKind.Relative));
                if (resource != null)
                {
                    return resource.Stream.ToImageSource();
                }

                return null;
            }
        }

        /// <summary>
        /// Builds the missing-content request link from the configured base address. It falls back
        /// to DEFAULT_BASE_URL when the setting is blank and adds a trailing slash when the address
        /// lacks one.
        /// </summary>
        private string AlviNixUrl
        {
            get
            {
                string baseUrl = _settingsManager.AppSettings[ApplicationConstants.APPLICATION_CONFIG_BASE_URL];
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    baseUrl = DEFAULT_BASE_URL;
                }

                if (!baseUrl.EndsWith("/", StringComparison.Ordinal))
                {
                    baseUrl = string.Format("{0}/", baseUrl);
                }

                // For example, a base ending in 'site' first becomes 'site/'. The request path
                // follows, then '&ManId=' with the branding client id, then '&Sender=' with the
                // current settings language, in that order.
                return string.Format(
                    "{0}{1}&ManId={2}&Sender={3}",
                    baseUrl,
                    MC_REQUEST_CONTENT_URL,
                    _brandingModel.ClientId,
                    _settingsManager.Language
                );
            }
        }

        public ICommand MissingContentCommand { get; private set; }

        public string MissingContentText
        {
            get => _missingContentText;
            private set
            {
                _missingContentText = value;
                RaisePropertyChanged(nameof(MissingContentText));
            }
        }

        public ICommand NeedHelpCommand { get; private set; }

        /// <summary>The branding's website: the address the "need help" link hands to OpenWebsite.</summary>
        public string WebsiteUrl => _brandingModel.GetWebsiteUrl();

        public string NeedHelpText
        {
            get => _needHelpText;
            private set
            {
                _needHelpText = value;
                RaisePropertyChanged(nameof(NeedHelpText));
            }
        }

        public ICommand OpenWebsiteCommand { get; private set; }

        public string PlaceButtonText
        {
            get => _placeButtonText;
            private set
            {
                _placeButtonText = value;
                RaisePropertyChanged(nameof(PlaceButtonText));
            }
        }

        public ICommand PlaceCommand { get; private set; }

        /// <summary>
        /// Timer_Elapsed sets this to true once a placement runs longer than three seconds, and
        /// PlaceArticle sets it back to false when it finishes. While it is true, Closing cancels
        /// the window close. Only real changes raise the notification.
        /// </summary>
        public bool PlaceInProgress
        {
            get => _placeInProgress;
            set
            {
                if (_placeInProgress != value)
                {
                    _placeInProgress = value;
                    RaisePropertyChanged(nameof(PlaceInProgress));
                }
            }
        }

        public string ProductGroupLabelText
        {
            get => _productGroupLabelText;
            private set
            {
                _productGroupLabelText = value;
                RaisePropertyChanged(nameof(ProductGroupLabelText));
            }
        }

        public ObservableCollection<DTOProductGroup> ProductGroups
        {
            get => _productGroups;
            set
            {
                if (_productGroups == value)
                {
                    return;
                }

                _productGroups = value;
                SelectedProductGroupCode = null;
                RaisePropertyChanged(nameof(ProductGroups));
            }
        }

        public string ProductLineLabelText
        {
            get => _productLineLabelText;
            private set
            {
                _productLineLabelText = value;
                RaisePropertyChanged(nameof(ProductLineLabelText));
            }
        }

        public ProductLinePlacer ProductLinePlacer => _productLinePlacient;

        public ObservableCollection<DTOProductLine> ProductLines
        {
            get => _productLines;
            set
            {
                if (_productLines == value)
                {
                    return;
                }

                _productLines = value;
                SelectedProductLineId = 0;
                RaisePropertyChanged(nameof(ProductLines));
            }
        }

        public Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ExtendedCircularProgressBarViewModel ProgressBarViewModel { get; set; }

        public ICommand SchedulesCommand { get; private set; }

        public string SchedulesMenuItemChildText
        {
            get => _schedulesChildMenuItemText;
            private set
            {
                _schedulesChildMenuItemText = value;
                RaisePropertyChanged(nameof(SchedulesMenuItemChildText));
            }
        }

        /// <summary>
        /// An exception anywhere in the cascade started by a provider change is written to the
        /// handled-exception file. It then forces the window closed with the error flag set, which
        /// also stops SaveSettings. The field already holds the new value when the handler fails.
        /// </summary>
        public int SelectedArticleProviderId
        {
            get => _selectedArticleProviderId;
            set
            {
                try
                {
                    if (_selectedArticleProviderId == value)
                    {
                        return;
                    }
                    _selectedArticleProviderId = value;
                    OnArticleProviderIdChanged();
                }
                catch (Exception ex)
                {
                    ExceptionToFile.WriteToFile(_handledClientExceptionHandling, ex);
                    ForceCloseMainWindow();
                }
            }
        }

        /// <summary>
        /// Same pattern as the provider setter: the new group code is stored first, then
        /// OnProductGroupCodeChanged rebuilds the selector controls, and failures are logged and
        /// force the window closed. The PropertyChanged notification is raised inside
        /// OnProductGroupCodeChanged, after the controls are rebuilt.
        /// </summary>
        public string SelectedProductGroupCode
        {
            get => _selectedProductGroupCode;
            set
            {
                try
                {
                    if (_selectedProductGroupCode == value)
                    {
                        return;
                    }
                    _selectedProductGroupCode = value;
                    OnProductGroupCodeChanged();
                }
                catch (Exception ex)
                {
                    ExceptionToFile.WriteToFile(_handledClientExceptionHandling, ex);
                    ForceCloseMainWindow();
                }
            }
        }

        /// <summary>
        /// Stores the id, then OnProductLineIdChanged reloads groups and system types and raises
        /// the notification at its end. Lines are compared only by id, so re-selecting the same id
        /// does nothing.
        /// </summary>
        public int SelectedProductLineId
        {
            get => _selectedProductLineId;
            set
            {
                try
                {
                    if (_selectedProductLineId == value)
                    {
                        return;
                    }
                    _selectedProductLineId = value;
                    OnProductLineIdChanged();
                }
                catch (Exception ex)
                {
                    ExceptionToFile.WriteToFile(_handledClientExceptionHandling, ex);
                    ForceCloseMainWindow();
                }
            }
        }

        /// <summary>
        /// Unlike the other selection setters, this one triggers no reload. The name is only
        /// stored, and GetConfiguration later passes it into the saved ProductLinePlacer.
        /// </summary>
        public string SelectedSystemTypeName
        {
            get => _selectedSystemTypeName;
            set
            {
                try
                {
                    if (_selectedSystemTypeName == value)
                    {
                        return;
                    }
                    _selectedSystemTypeName = value;
                    RaisePropertyChanged(nameof(SelectedSystemTypeName));
                }
                catch (Exception ex)
                {
                    ExceptionToFile.WriteToFile(_handledClientExceptionHandling, ex);
                    ForceCloseMainWindow();
                }
            }
        }

        /// <summary>
        /// '&amp;&amp;' binds tighter than '||', so this is true when there is no saved
        /// configuration, or when the app is in generic mode and IsGenericLocked returns false.
        /// Example: with a saved placer in non-generic mode the result is false, so saved values
        /// are used; with a saved placer in generic mode and not locked, it is true.
        /// </summary>
        public virtual bool SelectFromScratch => ProductLinePlacer == null || IsGeneric && !_clientSubscriptionService.IsGenericLocked();

        public ObservableCollection<SelectorControlViewModel> SelectorControls
        {
            get => _selectorControls;
            set
            {
                if (_selectorControls == value)
                {
                    return;
                }

                _selectorControls = value;
                OnSelectorControlsChanged();
            }
        }

        /// <summary>
        /// Example: a width of 900 shared by three controls gives 300 each. With no controls the
        /// full width is returned, because the divisor falls back to 1.
        /// </summary>
        public double SelectorItemsWidth
        {
            get => _selectorWidth / (SelectorControls == null || SelectorControls.Count == 0 ? 1 : SelectorControls.Count);
        }

        /// <summary>
        /// Write-only: it stores the width and notifies SelectorItemsWidth, the only value derived
        /// from it.
        /// </summary>
        private double SelectorWidth
        {
            set
            {
                _selectorWidth = value;
                RaisePropertyChanged(nameof(SelectorItemsWidth));
            }
        }

        public ICommand SizeChangedCommand { get; private set; }

        public string SystemTypeLabelText
        {
            get => _systemTypeLabelText;
            private set
            {
                _systemTypeLabelText = value;
                RaisePropertyChanged(nameof(SystemTypeLabelText));
            }
        }

        public ObservableCollection<DTOSystemType> SystemTypes
        {
            get => _systemTypes;
            set
            {
                if (_systemTypes == value)
                {
                    return;
                }

                _systemTypes = value;
                RaisePropertyChanged(nameof(SystemTypes));
            }
        }

        public ICommand TagsCommand { get; private set; }

        /// <summary>
        /// Plain auto-property without change notification. It is set only in the constructor, from
        /// the tag package folder check.
        /// </summary>
        public bool TagsCreationAvailability { get; set; }

        public string TagsMenuItemChildText
        {
            get => _tagsChildMenuItemText;
            private set
            {
                _tagsChildMenuItemText = value;
                RaisePropertyChanged(nameof(TagsMenuItemChildText));
            }
        }

        public string ToolTipWarningOnlyInternationalAvailableText
        {
            get => _toolTipWarningOnlyInternationalAvailableText;
            private set
            {
                if (value == _toolTipWarningOnlyInternationalAvailableText)
                {
                    return;
                }
                _toolTipWarningOnlyInternationalAvailableText = value;
                RaisePropertyChanged(nameof(ToolTipWarningOnlyInternationalAvailableText));
            }
        }

        public ICommand UnlockAllManufacturersCommand { get; private set; }

        public string UnlockAllManufacturersText
        {
            get => _unlockAllManufacturersText;
            private set
            {
                _unlockAllManufacturersText = value;
                RaisePropertyChanged(nameof(UnlockAllManufacturersText));
            }
        }

        /// <summary>
        /// Returns the value of the selector control for one property. It returns null when reading
        /// is switched off, when there are no controls, or when no control handles that property.
        /// Example: from scratch with readSelectedValues false, as in OnProductGroupCodeChanged,
        /// every value is null, so the metadata request carries no choices. An undefined enum value
        /// throws instead of returning null.
        /// </summary>
        public string GetSelectedProperty(SelectableProperty property, bool readSelectedValues = true, bool useSingleSelectionValue = false)
        {
            if (!Enum.IsDefined(typeof(SelectableProperty), property))
            {
                throw new ArgumentOutOfRangeException(nameof(property));
            }

            if (!readSelectedValues)
            {
                return null;
            }

            if (SelectorControls == null)
            {
                return null;
            }

            var sc = SelectorControls.FirstOrDefault(sc1 => sc1.Property == property);
            if (sc == null)
            {
                return null;
            }

            if (useSingleSelectionValue)
            {
                return sc.GetSingleSelectionValue();
            }

            return sc.GetSelectedValue();
        }

        /// <summary>
        /// Same lookup and null cases as GetSelectedProperty, but it returns the selector item
        /// itself rather than its value.
        /// </summary>
        public SelectorItemViewModel GetSelectedPropertyItem(SelectableProperty property, bool readSelectedValues = true, bool useSingleSelectionValue = false)
        {
            if (!Enum.IsDefined(typeof(SelectableProperty), property))
            {
                throw new ArgumentOutOfRangeException(nameof(property));
            }

            if (!readSelectedValues)
            {
                return null;
            }

            if (SelectorControls == null)
            {
                return null;
            }

            var sc = SelectorControls.FirstOrDefault(sc1 => sc1.Property == property);
            if (sc == null)
            {
                return null;
            }

            if (useSingleSelectionValue)
            {
                return sc.GetSingleSelectionItem();
            }

            return sc.GetSelectedItem();
        }

        private void Cancel()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Can-execute test for PlaceCommand. In generic mode a provider must be selected;
        /// otherwise any id passes. A product line and a product group must be set, and every
        /// selector control must hold exactly one selection. Example: three controls where the
        /// second has no single selection give false, and no controls at all also give false.
        /// </summary>
        private bool CanPlaceArticle()
        {
            if (SelectedArticleProviderId > 0 || !IsGeneric)
            {
                if (SelectedProductLineId > 0 && !string.IsNullOrEmpty(SelectedProductGroupCode))
                {
                    if (SelectorControls == null || SelectorControls.Count == 0)
                    {
                        return false;
                    }

                    // bSelected ends as the IsSingleSelection of the last control examined.
                    // Because the loop stops at the first control without a single selection, the
                    // result is true only when all controls have one.
                    bool bSelected = true;
                    foreach (SelectorControlViewModel selectorControl in SelectorControls)
                    {
                        bSelected = selectorControl.IsSingleSelection;
                        if (!bSelected)
                        {
                            break;
                        }
                    }
                    return bSelected;
                }
            }
            return false;
        }

        /// <summary>
        /// Tags can only be created when the tag package folder exists on disk at construction
        /// time; the check is not repeated later.
        /// </summary>
        private void CheckTagsCreationAvailability()
        {
            TagsCreationAvailability = Directory.Exists(ViewModelLocator.Instance.Resolve<PackageService>().GetTagPackagePath());
        }

        /// <summary>
        /// While PlaceInProgress is true the close is vetoed and nothing is released or saved.
        /// Otherwise the hamburger events, its communication channel and the idle handler are
        /// released before settings are saved, so none of them reach this view model while it
        /// closes.
        /// </summary>
        private void Closing(object param)
        {
            CancelEventArgs cancelEventArgs = param as CancelEventArgs;

            if (PlaceInProgress)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
            HamburgerViewModel.SignOut -= OnSignOut;
            HamburgerViewModel.LanguageLocalizationChanged -= OnLanguageLocalizationChanged;

            HamburgerViewModel.CloseCommunicationChannel();

            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            SaveSettings();
        }

        /// <summary>
        /// Runs every time the UI thread goes idle. After a false dialog result it does nothing.
        /// Otherwise, if the selected provider is locked and the prompt has not appeared since the
        /// last provider change, it shows the subscribe prompt once, naming that provider.
        /// </summary>
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            if (DialogResult != null && DialogResult.Value == false)
            {
                return;
            }

            if (!ManufacturerCanBeUsed && !_bWasShown)
            {
                _bWasShown = true;
                DTOArticleProvider articleProvider = _articleProviders.FirstOrDefault(item => item.Id == _selectedArticleProviderId);
                if (articleProvider != null)
                {
                    OpenSubscribeNow(articleProvider.Name);
                }
            }
        }

        /// <summary>
        /// Turns the web API's string keys into SelectableProperty values, ignoring case; for
        /// example, 'diameterin' maps to DiameterIn. A key matching no enum name makes Enum.Parse
        /// throw, and two keys that parse to the same value make ToDictionary throw. Null input
        /// yields null, which SetSelectorControlViewModels treats as no controls.
        /// </summary>
        private IDictionary<SelectableProperty, IEnumerable<DTOProperty>> ConvertPropertyDictionary(IDictionary<string, IEnumerable<DTOProperty>> properties)
        {
            if (properties == null)
            {
                return null;
            }
            return properties.ToDictionary(kv => (SelectableProperty)Enum.Parse(typeof(SelectableProperty), kv.Key, true), kv => kv.Value);
        }

        /// <summary>
        /// Keeps only properties with a non-blank value, as name/value pairs in the dictionary's
        /// enumeration order. Example: Type='A', Diameter=null and PressureStage=' ' give a single
        /// AttributeSet('Type', 'A'). Null input yields null.
        /// </summary>
        private List<AttributeSet> ConvertSelectablePropertyDictionaryToDataItem(IDictionary<SelectableProperty, string> properties)
        {
            if (properties == null)
            {
                return null;
            }

            List<AttributeSet> lstDataItemJsonModel = new List<AttributeSet>(properties.Count);

            foreach (SelectableProperty key in properties.Keys)
            {
                string value = properties[key];

                if (!String.IsNullOrWhiteSpace(value))
                {
                  lstDataItemJsonModel.Add(new AttributeSet(key.ToString(), value));   
                }
                
            }
            return lstDataItemJsonModel;
        }

        /// <summary>
        /// Besides setting a false dialog result, ErrorOccurred makes SaveSettings skip saving, so
        /// a failed cascade does not overwrite the stored configuration.
        /// </summary>
        private void ForceCloseMainWindow()
        {
            ErrorOccurred = true;
            DialogResult = false;
        }

        /// <summary>
        /// Builds the configuration to save from the current state. GetSelectedValues supplies the
        /// values without the metadata request, and blank values are then dropped. A negative
        /// provider id or a missing group gives null, and the missing-group case also clears
        /// SelectorControls. Any exception is logged to the error log file and turned into null.
        /// </summary>
        private ProductLinePlacer GetConfiguration()
        {
            try
            {
                if (SelectedArticleProviderId < 0)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(SelectedProductGroupCode))
                {
                    SelectorControls = null;
                    return null;
                }

                IDictionary<SelectableProperty, IEnumerable<DTOProperty>> dicSelectableProperties = null;
                // GetSelectedValues returns null for categories it does not handle, and
                // ConvertSelectablePropertyDictionaryToDataItem passes that null on into the new
                // placer.
                ArticleCategoryEnum category = ArticleCategoryParsing.ArticleCategoryParser.ParseArticleCategory(SelectedProductGroupCode);
                IDictionary<SelectableProperty, string> dicSelectedValues = GetSelectedValues(true, category, ref dicSelectableProperties, false);

                return new ProductLinePlacer(ConvertSelectablePropertyDictionaryToDataItem(dicSelectedValues), SelectedArticleProviderId, SelectedProductGroupCode, SelectedProductLineId, SelectedSystemTypeName);
            }
            catch (Exception ex)
            {
                ExceptionToFile.WriteToFile(ApplicationConstants.ERROR_LOG_FILENAME, ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the current value of each property the product group's category uses. When
        /// readSelectableProperties is true, it also asks the web API which values each property
        /// may take given those choices and returns the answer through the ref parameter. Values
        /// come from the selector controls or, when reusing the saved configuration, from its
        /// SelectedItems. Each returned dictionary holds every property of the category, with null
        /// where nothing is chosen.
        /// </summary>
        private IDictionary<SelectableProperty, string> GetSelectedValues(bool readSelectedValues, ArticleCategoryEnum category, ref IDictionary<SelectableProperty, IEnumerable<DTOProperty>> selectableProperties, bool readSelectableProperties = true)
        {
            string type = null;
            string diameterIn = null;
            string specification = null;
            string diameterOut = null;
            string diameter = null;
            string pressureStage = null;
            string branchDiameter = null;
            IDictionary<SelectableProperty, string> result = null;
            // Used only to force reading from the controls when the chosen provider is locked.
            // When no provider matches, 'selectedItem?.CanBeUsed == false' evaluates to false and
            // that override does not apply.
            DTOArticleProvider selectedItem = ArticleProviders.FirstOrDefault(item => item.Id == SelectedArticleProviderId);
            switch (category)
            {
                case ArticleCategoryEnum.DM_ARTICLE_BEND:
                    // Reads from the controls when choosing from scratch or when the provider is
                    // locked, and otherwise takes the saved configuration's values. Every case
                    // except the ball valve repeats this test.
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                    }
                    else
                    {
                        // Saved keys that are not SelectableProperty names are skipped, keys for
                        // properties this category does not use fall through the inner switch, and
                        // blank values become null. Enum.IsDefined with a string is
                        // case-sensitive, so a saved key must match the enum name exactly.
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    // Fixed key set for bends: Type, DiameterIn and DiameterOut, each possibly
                    // null.
                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut },
                    };

                    // The request carries the line id, the group code and the values just
                    // gathered, in the same order as the result keys.
                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataBend(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut));
                    }

                    break;

                // Brackets use a single Diameter instead of separate inlet and outlet diameters.
                case ArticleCategoryEnum.DM_ARTICLE_BRACKET:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataBracket(SelectedProductLineId, SelectedProductGroupCode, type, diameter));
                    }

                    break;

                // Connection pieces read the same three properties as bends but call the
                // connection metadata request.
                case ArticleCategoryEnum.DM_ARTICLE_CONNECTIONPIECE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataConnection(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut));
                    }

                    break;

                // Compensators pair DiameterIn with PressureStage and have no outlet diameter.
                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        pressureStage = GetSelectedProperty(SelectableProperty.PressureStage, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.PressureStage:
                                        {
                                            pressureStage = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.PressureStage, pressureStage }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataCompensator(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, pressureStage));
                    }

                    break;

                // Access fittings use the two-property Type and Diameter shape.
                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_ACCESS:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataAccess(SelectedProductLineId, SelectedProductGroupCode, type, diameter));
                    }

                    break;

                // Both coupling categories share one branch and the same coupling metadata
                // request.
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING:
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING_GROOVE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataCoupling(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut));
                    }

                    break;

                // End-piece covers and the taps in the next case have the same Type and Diameter
                // shape but call separate metadata requests.
                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_COVER:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataEndpieceCover(SelectedProductLineId, SelectedProductGroupCode, type, diameter));
                    }

                    break;

                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_TAP:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataEndpieceTap(SelectedProductLineId, SelectedProductGroupCode, type, diameter));
                    }

                    break;

                // Flanged end pieces add PressureStage to Type and Diameter.
                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_FLANGE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                        pressureStage = GetSelectedProperty(SelectableProperty.PressureStage, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.PressureStage:
                                        {
                                            // This key is normalised with IsNullOrEmpty, so here a
                                            // whitespace-only saved pressure stage is kept as is,
                                            // while every other key turns such a value into null.
                                            pressureStage = string.IsNullOrEmpty(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter },
                        { SelectableProperty.PressureStage, pressureStage }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataEndpieceFlange(SelectedProductLineId, SelectedProductGroupCode, type, diameter, pressureStage));
                    }

                    break;

                // Flanges carry four properties: Type, both diameters and PressureStage.
                case ArticleCategoryEnum.DM_ARTICLE_FLANGE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                        pressureStage = GetSelectedProperty(SelectableProperty.PressureStage, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.PressureStage:
                                        {
                                            pressureStage = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut },
                        { SelectableProperty.PressureStage, pressureStage }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataFlange(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut, pressureStage));
                    }

                    break;

                // Flowpath is also the group OnProductLineIdChanged prefers when choosing from
                // scratch.
                case ArticleCategoryEnum.DM_ARTICLE_FLOWPATH:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataFlowpath(SelectedProductLineId, SelectedProductGroupCode, type, diameter));
                    }

                    break;

                // Reducers use the same inlet and outlet diameter shape as bends.
                case ArticleCategoryEnum.DM_ARTICLE_REDUCER:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataReducer(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut));
                    }

                    break;

                // Tees add the branch diameter as a fourth property.
                case ArticleCategoryEnum.DM_ARTICLE_TEE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                        branchDiameter = GetSelectedProperty(SelectableProperty.DiameterBranch, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterBranch:
                                        {
                                            branchDiameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut },
                        { SelectableProperty.DiameterBranch, branchDiameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataTee(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut, branchDiameter));
                    }

                    break;

                // Saddles combine a single Diameter with a branch diameter.
                case ArticleCategoryEnum.DM_ARTICLE_SADDLE:
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                        branchDiameter = GetSelectedProperty(SelectableProperty.DiameterBranch, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterBranch:
                                        {
                                            branchDiameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Diameter, diameter },
                        { SelectableProperty.DiameterBranch, branchDiameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataSaddle(SelectedProductLineId, SelectedProductGroupCode, type, diameter, branchDiameter));
                    }

                    break;

                // Unlike every other case, only SelectFromScratch decides the source here. A
                // locked provider does not force reading from the controls, so a saved
                // configuration's values are used even then.
                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_VALVE_BALL:
                    if (SelectFromScratch)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        specification = GetSelectedProperty(SelectableProperty.Specification, readSelectedValues);
                        diameter = GetSelectedProperty(SelectableProperty.Diameter, readSelectedValues);
                        pressureStage = GetSelectedProperty(SelectableProperty.PressureStage, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Specification:
                                        {
                                            specification = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.Diameter:
                                        {
                                            diameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.PressureStage:
                                        {
                                            pressureStage = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.Specification, specification },
                        { SelectableProperty.Diameter, diameter },
                        { SelectableProperty.PressureStage, pressureStage }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataValveBall(SelectedProductLineId, SelectedProductGroupCode, type, specification, diameter, pressureStage));
                    }

                    break;

                case ArticleCategoryEnum.DM_ARTICLE_DTEE:
                    // Declared inside the case because only the double tee has a secondary branch
                    // diameter; it becomes the fifth entry of the result.
                    string secondaryDiameter = null;
                    if (SelectFromScratch || selectedItem?.CanBeUsed == false)
                    {
                        type = GetSelectedProperty(SelectableProperty.Type, readSelectedValues);
                        diameterIn = GetSelectedProperty(SelectableProperty.DiameterIn, readSelectedValues);
                        diameterOut = GetSelectedProperty(SelectableProperty.DiameterOut, readSelectedValues);
                        branchDiameter = GetSelectedProperty(SelectableProperty.DiameterBranch, readSelectedValues);
                        secondaryDiameter = GetSelectedProperty(SelectableProperty.DiameterSecondaryBranch, readSelectedValues);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> item in ProductLinePlacer.SelectedItems)
                        {
                            if (Enum.IsDefined(typeof(SelectableProperty), item.Key))
                            {
                                SelectableProperty property = (SelectableProperty)Enum.Parse(typeof(SelectableProperty), item.Key);
                                switch (property)
                                {
                                    case SelectableProperty.Type:
                                        {
                                            type = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterIn:
                                        {
                                            diameterIn = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                    case SelectableProperty.DiameterOut:
                                        {
                                            diameterOut = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;

                                        }
                                    case SelectableProperty.DiameterBranch:
                                        {
                                            branchDiameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;

                                        }
                                    case SelectableProperty.DiameterSecondaryBranch:
                                        {
                                            secondaryDiameter = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value;
                                            break;
                                        }
                                }
                            }
                        }
                    }

                    result = new Dictionary<SelectableProperty, string>
                    {
                        { SelectableProperty.Type, type },
                        { SelectableProperty.DiameterIn, diameterIn },
                        { SelectableProperty.DiameterOut, diameterOut },
                        { SelectableProperty.DiameterBranch, branchDiameter },
                        { SelectableProperty.DiameterSecondaryBranch, secondaryDiameter }
                    };

                    if (readSelectableProperties)
                    {
                        selectableProperties = ConvertPropertyDictionary(_webApiClient.GetProductsMetaDataDtee(SelectedProductLineId, SelectedProductGroupCode, type, diameterIn, diameterOut, branchDiameter, secondaryDiameter));
                    }

                    break;
                // Unhandled categories clear the selector controls and return null, leaving the
                // ref parameter unchanged.
                default:
                    SelectorControls = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// OpenWebsite opens the built address only if it starts with http or https, which depends
        /// on the configured base address.
        /// </summary>
        private void GoToAlviNix()
        {
            string url = AlviNixUrl;
            OpenWebsite(url);
        }

        /// <summary>
        /// Asks the subscription service to update its store order URL, then sets a false dialog
        /// result.
        /// </summary>
        private void GoToStore()
        {
            _clientSubscriptionService.UpdateOrderStoreUrl();
            DialogResult = false;
        }

        /// <summary>
        /// PlaceCommand is the only command with a can-execute test, CanPlaceArticle.
        /// OpenWebsiteCommand and NeedHelpCommand share OpenWebsite, so the address each opens
        /// comes from the command parameter.
        /// </summary>
        private void InitCommands()
        {
            ClosingCommand = new RelayCommand(param => Closing(param));
            CancelCommand = new RelayCommand(m => Cancel());
            PlaceCommand = new RelayCommand(m => PlaceArticle(), CanPlaceArticle);
            LoadedCommand = new RelayCommand(param => OnWindowLoaded(param));
            SizeChangedCommand = new RelayCommand(param => OnGridSizeChanged(param));
            OpenWebsiteCommand = new RelayCommand(OpenWebsite);
            UnlockAllManufacturersCommand = new RelayCommand(GoToStore);
            NeedHelpCommand = new RelayCommand(OpenWebsite);
            MissingContentCommand = new RelayCommand(GoToAlviNix);
            SchedulesCommand = new RelayCommand(OpenCreateSchedules);
            TagsCommand = new RelayCommand(OpenCreateTags);
        }

        /// <summary>
        /// Rebuilds the selector controls for the current group. The category decides which
        /// properties exist, GetSelectedValues fetches their options from the web API, and
        /// SetSelectorControlViewModels replaces the old controls. With readSelectedValues false
        /// and choosing from scratch, choices in the old controls are not carried over.
        /// </summary>
        private void LoadSelectionProperties(bool readSelectedValues = true)
        {
            if (string.IsNullOrEmpty(SelectedProductGroupCode))
            {
                SelectorControls = null;
                return;
            }

            IDictionary<SelectableProperty, IEnumerable<DTOProperty>> dicSelectableProperties = null;
            ArticleCategoryEnum category = ArticleCategoryParsing.ArticleCategoryParser.ParseArticleCategory(SelectedProductGroupCode);
            IDictionary<SelectableProperty, string> dicSelectedValues = GetSelectedValues(readSelectedValues, category, ref dicSelectableProperties);
            SetSelectorControlViewModels(dicSelectableProperties, dicSelectedValues);
        }

        /// <summary>
        /// All labels come from the translation dictionary in the current language; the window
        /// title comes from the branding model's application name instead.
        /// </summary>
        private void LoadStrings()
        {
            string strLanguage = _settingsManager.Language;

            WindowTitle = ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>().AppName;

            CreateMenuItemText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_CREATE, strLanguage);
            SchedulesMenuItemChildText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_SCHEDULES, strLanguage);
            TagsMenuItemChildText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_TAGS, strLanguage);
            ManufacturerLabelText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_MANUFACTURER, strLanguage);
            ProductLineLabelText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_PRODUCTLINE, strLanguage);
            ProductGroupLabelText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_PRODUCTGROUP, strLanguage);
            SystemTypeLabelText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_SYSTEMTYPE, strLanguage);
            UnlockAllManufacturersText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_UNLOCK_MORE_MANUFACTURERS, strLanguage);
            NeedHelpText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_NEED_HELP, strLanguage);
            MissingContentText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_MISSING_CONTENT, strLanguage);
            PlaceButtonText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_PLACE, strLanguage);
            CancelButtonText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_CANCEL, strLanguage);
            ToolTipWarningOnlyInternationalAvailableText = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_WARNING_ONLY_INTERNATION_AVAILABLE, strLanguage);
        }

        /// <summary>
        /// Pushes the current shared header height into every control, after a reset to zero or
        /// when a new maximum arrives.
        /// </summary>
        private void NotifySelectorControlsForHeightChanged()
        {
            if (SelectorControls != null)
            {
                foreach (var sc in SelectorControls)
                {
                    sc.HeaderMinHeight = _selectorHeaderHeight;
                }
            }
        }

        /// <summary>
        /// Handles a provider change. In generic mode, a positive id applies that provider's
        /// localization, usability and international-only flag, then loads its product lines.
        /// Non-generic mode re-applies the current localization and loads all product lines. The
        /// line selected is the saved one when it is still offered, else the first. An empty but
        /// valid list shows the missing-product-lines message.
        /// </summary>
        private void OnArticleProviderIdChanged()
        {
            DTOArticleProvider selectedItem = null;
            if (!IsGeneric)
            {
                _settingsManager.SetLocalization(_settingsManager.Localization);
            }
            else
            {
                selectedItem = ArticleProviders.FirstOrDefault(item => item.Id == SelectedArticleProviderId);

                if (SelectedArticleProviderId > 0)
                {
                    // A positive id with no matching provider passes null to SetLocalization and
                    // sets both flags to false.
                    _settingsManager.SetLocalization(selectedItem?.AvailableLocalization);
                    ManufacturerCanBeUsed = selectedItem != null && selectedItem.CanBeUsed;
                    IsToolTipOnItemEnabled = selectedItem != null && selectedItem.IsOnlyInternationalAvailable;
                }
            }

            IList<DTOProductLine> productLines = new List<DTOProductLine>();
            bool bValid = false;
            if (IsGeneric)
            {
                if (SelectedArticleProviderId > 0)
                {
                    productLines = _webApiClient.GetProductLinesByArticleProviderId(SelectedArticleProviderId);
                    // For international-only providers, each returned product line is marked the
                    // same way.
                    if (selectedItem?.IsOnlyInternationalAvailable == true)
                    {
                        foreach (DTOProductLine dtoProductLine in productLines)
                        {
                            dtoProductLine.IsProductLineOnlyInternationalAvailable = true;
                        }
                    }
                    bValid = true;
                    // Generic mode switches the branding client id to a fixed brand constant.
                    // Non-generic mode takes it from the first product line's provider, or null
                    // when there are no lines.
                    _brandingModel.SetClientId(Constants.LANGUAGE_BRAND_ID_QUATAZA);
                }
            }
            else
            {
                productLines = _webApiClient.GetProductLines();
                bValid = true;
                _brandingModel.SetClientId(productLines.FirstOrDefault()?.ArticleProvider);
            }

            if (bValid)
            {
                // Assigning ProductLines resets SelectedProductLineId to zero, so the next
                // assignment of a positive id always runs OnProductLineIdChanged, even when the
                // same line is chosen again.
                ProductLines = new ObservableCollection<DTOProductLine>(productLines);
                if (ProductLines.Count > 0)
                {
                    if (SelectFromScratch)
                    {
                        SelectedProductLineId = ProductLines[0].Id;
                    }
                    else
                    {
                        // SingleOrDefault throws if two lines share the saved id. A saved id that
                        // is no longer offered falls back to the first line.
                        DTOProductLine productLine = ProductLines.SingleOrDefault(item => item.Id == ProductLinePlacer.ProductLineId);
                        if (productLine != null)
                        {
                            SelectedProductLineId = productLine.Id;
                        }
                        else
                        {
                            SelectedProductLineId = ProductLines[0].Id;
                        }
                    }
                }
                else
                {
                    // The ProductLines setter has already set the id to zero, so this assignment
                    // changes nothing.
                    SelectedProductLineId = 0;
                }
            }
            // Raised on every call because IsGeneric is computed and has no setter of its own.
            RaisePropertyChanged(nameof(IsGeneric));

            // bValid is false only for a generic provider id of zero or less. In that case
            // ProductLines keeps its previous contents and no message appears.
            if (bValid && ProductLines.Count == 0)
            {
                ShowNotSupportedLocalizationMessage();
            }

            // Re-arms the one-time subscribe prompt for the newly selected provider.
            _bWasShown = false;
        }

        /// <summary>
        /// Only width changes above 0.05 count, so height-only resizes and tiny width jitter leave
        /// the layout alone. The header height is reset to zero so that smaller heights reported at
        /// the new width can take effect.
        /// </summary>
        private void OnGridSizeChanged(object param)
        {
            SizeChangedEventArgs e = (SizeChangedEventArgs)param;
            if (Math.Abs(e.NewSize.Width - e.PreviousSize.Width) > 0.05)
            {
                SelectorWidth = e.NewSize.Width;
                _selectorHeaderHeight = 0;
                NotifySelectorControlsForHeightChanged();
            }
        }

        /// <summary>
        /// Keeps the largest header height seen. For example, reports of 30, 42 and 35 leave 42,
        /// and only the report of 42 pushes a new minimum to all controls. A null event gives a
        /// null height, which compares false and is ignored.
        /// </summary>
        private void OnHeaderSizeChanged(SelectorControlHeaderSizeEventArgs e)
        {
            double? height = e?.Size.Height;
            if (height > _selectorHeaderHeight)
            {
                _selectorHeaderHeight = e.Size.Height;
                NotifySelectorControlsForHeightChanged();
            }
        }

        /// <summary>
        /// Rebuilds the controls first, then notifies the group change. IsFlowpath is set by
        /// matching the code against the flowpath category name, ignoring case.
        /// </summary>
        private void OnProductGroupCodeChanged()
        {
            LoadSelectionProperties(false);
            RaisePropertyChanged(nameof(SelectedProductGroupCode));
            IsFlowpath = string.Equals(SelectedProductGroupCode, ArticleCategoryEnum.DM_ARTICLE_FLOWPATH.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// For a positive line id, loads that line's groups and picks one. From scratch it takes
        /// the flowpath group when present, else the first; otherwise it takes the saved group if
        /// still offered, else the first. It then loads the system types for the line's module. A
        /// zero id clears the groups and the group selection.
        /// </summary>
        private void OnProductLineIdChanged()
        {
            if (SelectedProductLineId > 0)
            {
                IList<DTOProductGroup> productGroups = _webApiClient.GetProductGroupsByProductLineId(SelectedProductLineId);
                // Assigning ProductGroups clears SelectedProductGroupCode first, so the following
                // assignment of a non-empty code always runs OnProductGroupCodeChanged.
                ProductGroups = new ObservableCollection<DTOProductGroup>(productGroups);
                if (SelectFromScratch)
                {
                    if (ProductGroups.Count > 0)
                    {
                        // The match is culture-invariant and ignores case. Example: groups
                        // DM_ARTICLE_BEND and dm_article_flowpath select the second one even
                        // though the bend comes first.
                        DTOProductGroup item = ProductGroups.FirstOrDefault(g =>
                            g.Code.Equals(ArticleCategoryEnum.DM_ARTICLE_FLOWPATH.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        SelectedProductGroupCode = item?.Code ?? ProductGroups[0].Code;
                    }
                    else
                    {
                        SelectedProductGroupCode = null;
                    }

                    string selectedSystemType = SelectedSystemTypeName;
                    // Expects the selected id to be present in ProductLines; that line's module
                    // name decides which system types are offered.
                    ModuleEnum module = ModulesHelper.ParseModuleString(ProductLines.FirstOrDefault(pl => pl.Id == SelectedProductLineId).Module.Name);
                    IList<DTOSystemType> systemTypes = ViewModelLocator.Instance.Resolve<PlacerContracts.IMepSystemTypeProvider>().GetSystemTypes(module);
                    SystemTypes = new ObservableCollection<DTOSystemType>(systemTypes);
                    // Keeps the previously selected system type when the new list still contains
                    // it, and otherwise takes the first entry. An empty list makes SystemTypes[0]
                    // throw; the line-id setter logs that exception and forces the window closed.
                    SelectedSystemTypeName = SystemTypes.SingleOrDefault(item => item.Name == selectedSystemType)?.Name ?? SystemTypes[0].Name;
                }
                else
                {
                    if (ProductGroups.Count > 0)
                    {
                        // Saved group codes are compared case-sensitively here, unlike the
                        // flowpath match used when choosing from scratch.
                        DTOProductGroup item = ProductGroups.SingleOrDefault(g => g.Code == ProductLinePlacer.ProductGroupCode);
                        SelectedProductGroupCode = item?.Code ?? ProductGroups[0].Code;
                    }
                    else
                    {
                        SelectedProductGroupCode = null;
                    }

                    ModuleEnum module = ModulesHelper.ParseModuleString(ProductLines.FirstOrDefault(pl => pl.Id == SelectedProductLineId).Module.Name);
                    SystemTypes = new ObservableCollection<DTOSystemType>(ViewModelLocator.Instance.Resolve<PlacerContracts.IMepSystemTypeProvider>().GetSystemTypes(module));
                    // Takes the saved system type name as is, without checking that the new list
                    // contains it.
                    SelectedSystemTypeName = ProductLinePlacer.SystemTypeName;
                }
            }
            else
            {
                // Assigning a new empty collection makes the group setter clear the selected code,
                // so the explicit null assignment after it changes nothing.
                ProductGroups = new ObservableCollection<DTOProductGroup>();
                SelectedProductGroupCode = null;
            }
            RaisePropertyChanged(nameof(SelectedProductLineId));
        }

        /// <summary>
        /// Any choice in one selector rebuilds all controls, this time carrying the current choices
        /// into the metadata request, and then marks the event as handled.
        /// </summary>
        private void OnPropertySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadSelectionProperties();
            e.Handled = true;
        }

        private void OnLanguageLocalizationChanged(object sender, EventArgs e)
        {
            ReadArticleProvider();
            LoadStrings();
        }

        private void OnSignOut(object sender, EventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Header heights are reset only when the number of controls changes. The notification is
        /// raised either way, including when SelectorControls becomes null.
        /// </summary>
        private void OnSelectorControlsChanged()
        {
            if (SelectorControls != null && _selectorControlsNumber != SelectorControls.Count)
            {
                _selectorHeaderHeight = 0;
                _selectorControlsNumber = SelectorControls.Count;
                NotifySelectorControlsForHeightChanged();
            }
            RaisePropertyChanged(nameof(SelectorControls));
        }

        /// <summary>
        /// Expects the view to pass the window size; any other parameter skips the whole setup,
        /// including the idle handler. Settings open at once when an incoming manufacturer can be,
        /// or already is, authorized. The subscription check runs with StoreAction attached, its
        /// three listed stop exceptions are swallowed, and the handler is always detached
        /// afterwards.
        /// </summary>
        private void OnWindowLoaded(object param)
        {
            if (!(param is Size size))
            {
                return;
            }

            SelectorWidth = size.Width;
            if (_settingsManager.CanIncomingManufacturerBeAuthorized() || _settingsManager.AreIncomingManufacturersAuthorized())
            {
                HamburgerViewModel.SettingsCommand.Execute(null);
            }

            _clientSubscriptionService.OnStoreEvent += StoreAction;
            try
            {
                _clientSubscriptionService.OnWindowLoaded();
            }
            catch (OwinOnStopCertificateException) { }
            catch (OwinOnStopAuthorizationException) { }
            catch (OwinOnStopSubscriptionTimeExpiredException) { } finally { _clientSubscriptionService.OnStoreEvent -= StoreAction; }

            HamburgerViewModel.OnCommunicationChannelWindowLoadedChanged();
            // Detached again in Closing.
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
        }

        /// <summary>
        /// Creating schedules requires IsGenericLocked to return true; otherwise a message is shown
        /// for the user role and nothing else happens. Only usable providers are offered to the
        /// schedules window, along with whether the subscription is a trial. A true result shows a
        /// confirmation box and sets a true dialog result.
        /// </summary>
        private void OpenCreateSchedules()
        {
            // StoreAction stays attached only while the subscription check and its message run, so
            // a store event raised then sets a true dialog result. The finally block detaches it
            // on every path, including the early return.
            _clientSubscriptionService.OnStoreEvent += StoreAction;
            try
            {
                if (!_clientSubscriptionService.IsGenericLocked())
                {
                    string strSentence = ViewModelLocator.Instance.Resolve<TranslationManager>()
                        .GetStringFromDictionary(Constants.LANGUAGE_CLIENT_FOR_COMMUNICATION_ONLY, _settingsManager.Language);

                    _subscriptionService.ShowMessagesToGeneric(strSentence, ValidUserGroups.Instance.UserRole);
                    return;
                }
            }
            finally
            {
                _clientSubscriptionService.OnStoreEvent -= StoreAction;
            }


            List<string> manufacturerList = _articleProviders
                .Where(ap => ap.CanBeUsed)
                .Select(ap => ap.Name)
                .ToList();

            bool isTrial = _clientSubscriptionService.GetRole() == SubscriptionType.Trial;

            SchedulesViewModel schedulesViewModel = ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>().SchedulesView(isTrial, manufacturerList);

            if (schedulesViewModel?.DialogResult == true)
            {
                MessageBox.Show(
                    this._translationManager.GetStringFromDictionary(Constants.LANGUAGE_CREATE, this._settingsManager.Language),
                    this._translationManager.GetStringFromDictionary(Constants.LANGUAGE_SCHEDULES, this._settingsManager.Language),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                DialogResult = true;
            }
        }

        /// <summary>
        /// Uses the same gate as schedules with its own message. A true result from the tags window
        /// sets a true dialog result without a confirmation box.
        /// </summary>
        private void OpenCreateTags()
        {
            _clientSubscriptionService.OnStoreEvent += StoreAction;
            try
            {
                if (!_clientSubscriptionService.IsGenericLocked())
                {
                    string strSentence = _translationManager.GetStringFromDictionary(Constants.LANGUAGE_CLIENT_TAGS_NOT_AVAILABLE, _settingsManager.Language);
                    _subscriptionService.ShowMessagesToGeneric(strSentence, ValidUserGroups.Instance.UserRole);
                    return;
                }
            }
            finally
            {
                _clientSubscriptionService.OnStoreEvent -= StoreAction;
            }

            TagsViewModel tagsViewModel = ViewModelLocator.Instance.Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>().TagsView();

            if (tagsViewModel != null && tagsViewModel.DialogResult == true)
            {
                DialogResult = true;
            }
        }

        /// <summary>
        /// Shows the can-authorize message for the named manufacturer with StoreAction attached for
        /// its duration.
        /// </summary>
        private void OpenSubscribeNow(string strManufacturer)
        {
            _clientSubscriptionService.OnStoreEvent += StoreAction;
            try
            {
                _subscriptionService.ShowMessagesCanAuthorize(strManufacturer, ValidUserGroups.Instance.UserRole);
            }
            finally
            {
                _clientSubscriptionService.OnStoreEvent -= StoreAction;
            }
        }

        /// <summary>
        /// Opens only addresses starting with 'http' or 'https', compared ordinally and
        /// case-sensitively. Anything else is ignored, including null or a parameter that is not a
        /// string. Because 'https' also starts with 'http', the first test already accepts both.
        /// </summary>
        private void OpenWebsite(object param)
        {
            string url = param as string;
            if (!string.IsNullOrWhiteSpace(url) &&
                (url.StartsWith(Uri.UriSchemeHttp, StringComparison.Ordinal) || url.StartsWith(Uri.UriSchemeHttps, StringComparison.Ordinal)))
            {
                Process.Start(url);
            }
        }

        /// <summary>
        /// Disables the place button, starts a one-shot three-second timer and hands this view
        /// model to the placer. If placing is still running when the timer fires, PlaceInProgress
        /// becomes true and Closing refuses to close. Afterwards the timer is always detached and
        /// stopped, PlaceInProgress cleared and a true dialog result set. An exception from the
        /// placer still propagates after that.
        /// </summary>
        private void PlaceArticle()
        {
            IsPlaceButtonEnabled = false;

            // AutoReset false makes the timer fire at most once per placement.
            System.Timers.Timer timer = new System.Timers.Timer(3000) { AutoReset = false };
            timer.Elapsed += Timer_Elapsed;
            timer.Start();

            try
            {
                _placer.PlaceSelectedArticle(this);
            }
            finally
            {
                timer.Elapsed -= Timer_Elapsed;
                timer.Stop();
                PlaceInProgress = false;
                DialogResult = true;
            }
        }

        /// <summary>
        /// Non-generic mode has no provider list and goes straight to OnArticleProviderIdChanged.
        /// Generic mode loads the providers, puts usable ones before locked ones and sorts each
        /// group by name, then selects either the first provider or the saved one.
        /// </summary>
        private void ReadArticleProvider()
        {
            if (!IsGeneric)
            {
                OnArticleProviderIdChanged();
            }
            else
            {
                IList<DTOArticleProvider> articleProviders = _webApiClient.GetArticleProviders();
                // Example: locked 'B', usable 'C' and usable 'A' come out as A, C, B.
                articleProviders = articleProviders.OrderBy(a => (a.CanBeUsed) ? 0 : 1).ThenBy(n => n.Name).ToList();
                ArticleProviders = new ObservableCollection<DTOArticleProvider>(articleProviders);
                if (ArticleProviders.Count > 0)
                {
                    if (SelectFromScratch)
                    {
                        SelectedArticleProviderId = ArticleProviders[0].Id;
                    }
                    else
                    {
                        // A saved positive id that is no longer offered leaves the selection at
                        // the zero set by the ArticleProviders setter, so no product lines load.
                        // SingleOrDefault throws if two providers share the id.
                        if (ProductLinePlacer.ArticleProviderId > 0)
                        {
                            DTOArticleProvider item = ArticleProviders.SingleOrDefault(ap => ap.Id == ProductLinePlacer.ArticleProviderId);
                            if (item != null)
                            {
                                SelectedArticleProviderId = item.Id;
                            }
                        }
                        else
                        {
                            SelectedArticleProviderId = ArticleProviders[0].Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves only when no error was flagged, controls exist and none of them reports an error.
        /// A null result from GetConfiguration is still handed to SaveProductlinePlacer, and app
        /// settings are saved under the same condition.
        /// </summary>
        private void SaveSettings()
        {
            if (!ErrorOccurred && SelectorControls != null && !SelectorControls.Any(item => item.ErrorOccurred))
            {
                try
                {
                    _settingsManager.SaveProductlinePlacer(GetConfiguration());
                }
                catch
                {
                    // just ignore this one.  if they exit the app without content loaded there will be an exception
                }
                _settingsManager.SaveAppSettings();
            }
        }

        /// <summary>
        /// Detaches the old controls' handlers first, so discarded controls cannot trigger reloads
        /// or header updates. Null options clear the controls. Otherwise one control is built per
        /// property, in the dictionary's order, from the selected values, the language, the current
        /// header height and ManufacturerCanBeUsed.
        /// </summary>
        private void SetSelectorControlViewModels(IDictionary<SelectableProperty, IEnumerable<DTOProperty>> selectableProperties, IDictionary<SelectableProperty, string> selectedValues)
        {
            if (SelectorControls != null)
            {
                foreach (SelectorControlViewModel selectorControl in SelectorControls)
                {
                    selectorControl.SelectionChanged -= OnPropertySelectionChanged;
                    selectorControl.HeaderSizeChanged -= OnHeaderSizeChanged;
                }
            }

            if(selectableProperties == null)
            {
                SelectorControls = null;
                return;
            }

            ObservableCollection<SelectorControlViewModel> selectorControls = new ObservableCollection<SelectorControlViewModel>();
            foreach (KeyValuePair<SelectableProperty, IEnumerable<DTOProperty>> item in selectableProperties)
            {
                SelectorControlViewModel selectorControl = SelectorControlViewModel.ToViewModel(item, selectedValues, _settingsManager.Language, ManufacturerCanBeUsed);
                selectorControl.HeaderMinHeight = _selectorHeaderHeight;
                selectorControl.SelectionChanged += OnPropertySelectionChanged;
                selectorControl.HeaderSizeChanged += OnHeaderSizeChanged;
                selectorControls.Add(selectorControl);
            }
            SelectorControls = selectorControls;
        }

        /// <summary>
        /// Shows the missing-product-lines message, then opens the settings through the hamburger
        /// view model.
        /// </summary>
        private void ShowNotSupportedLocalizationMessage()
        {
            ViewModelLocator.Instance.Resolve<MessageBoxService>().Show(
                _translationManager.GetStringFromDictionary(Constants.LANGUAGE_WEB_PRODUCT_LINES_MISSING, _settingsManager.Language),
                _translationManager.GetStringFromDictionary(Constants.LANGUAGE_WEB_PRODUCT_LINES_MISSING_HEADLINE, _settingsManager.Language),
                MessageBoxButton.OK,
                MessageBoxImage.None);
            HamburgerViewModel.OpenSettings();
        }

        /// <summary>
        /// A store event raised while this handler is attached sets a true dialog result.
        /// </summary>
        private void StoreAction(object sender, StoreEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a synchronizing object
        /// is set, so the flag is set through the window's dispatcher at Send priority. Invoke
        /// blocks until the UI thread has run it.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MainFormDispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                PlaceInProgress = true;
            }));
            
        }
    }
}
