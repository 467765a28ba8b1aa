#region using

using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Shared.DL;
using Melvemex.UIPlPlacer.Shared.UL.CommandManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melvemex.Apps.PresentationFramework.MVVM;
using Commands;
using Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows;

#endregion

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    /// <summary>
    /// ViewModel für <see cref="Melvemex.UIPlPlacer.Shared.UL.Controls.Modules.SelectorControl"/>.
    /// </summary>
    public class SelectorControlViewModel : BaseViewModel
    {
        #region static fields and constants

        /// <summary>
        /// Key für Bild des neutralen Items das nicht ausgewählt werden kann
        /// </summary>
        private const string NONE_ICON_DISABLED_KEY = "NoneIconDisabled";

        /// <summary>
        /// Key für Bild des neutralen Items das auswählbar ist
        /// </summary>
        private const string NONE_ICON_ENABLED_KEY = "NoneIconEnabled";

        /// <summary>
        /// Schlüssel der Bindung im IoC-Kernel
        /// </summary>
        private const string KERNEL_BINDING_KEY = "KERNEL_BINDING_KEY";

        #endregion

        #region fields

        /// <summary>
        /// HandleMessage() Aufruf um Client Fehler zu melden
        /// </summary>
        private readonly string _handledClientExceptionHandling;

        /// <summary>
        /// Service für Dialoge
        /// </summary>
        private readonly IDialogService _dialogService;

        /// <summary>
        /// siehe HeaderMinHeight
        /// </summary>
        private double _headerMinHeight;

        /// <summary>
        /// siehe PreviousValue
        /// </summary>
        private string _previousValue;

        /// <summary>
        /// siehe SelectedItem
        /// </summary>
        private SelectorItemViewModel _selectedItem;

        /// <summary>
        /// siehe Values
        /// </summary>
        private ObservableCollection<SelectorItemViewModel> _values;

        #endregion

        #region events

        /// <summary>
        /// Tritt auf wenn sich die Größe des Headers ändert.
        /// </summary>
        public event SelectorControlSizeChangedHandler HeaderSizeChanged;

        /// <summary>
        /// Tritt auf wenn die Collection der ausgewählten Items sich geändert hat.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        #endregion

        #region constructor, destructor

        /// <summary>
        ///   Parameterlosen Konstruktor für die Klasse <see cref="SelectorControlViewModel" /> erstellen.
        /// </summary>
        public SelectorControlViewModel()
        {
            DbcPerformanceLogHelper.TraceConstructorCall();
            // The handle comes from the started logging scope and is later passed to
            // WingsRetter.HandleException when the SelectedItem setter fails.
            _handledClientExceptionHandling = IoCKernel.Instance.Get<IClientLogger>()
                .HandlePerformanceAndExceptionHandling(MethodBase.GetCurrentMethod()?.DeclaringType, MethodBase.GetCurrentMethod()?.Name, 1718)
                .Start();
            _dialogService = IoCKernel.Instance.Get<IDialogService>();
            // The commands are created in the constructor because their setters are private and
            // the view binds to them once.
            HeaderSizeChangedCommand = new RelayCommand(OnHeaderSizeChanged);
            HeaderLoadedCommand = new RelayCommand(OnHeaderLoaded);
        }

        #endregion

        #region properties

        /// <summary>
        /// Text in der Überschrift.
        /// </summary>
        public string Header { get; set; }


        /// <summary>
        /// Command das aufgerufen wird wenn der Header geladen wird
        /// </summary>
        public RelayCommand HeaderLoadedCommand { get; private set; }

        /// <summary>
        /// Überschrift mindest höhe
        /// </summary>
        public double HeaderMinHeight
        {
            get => _headerMinHeight;
            set
            {
                _headerMinHeight = value;
                RaisePropertyChanged(nameof(HeaderMinHeight));
            }
        }

        /// <summary>
        /// Command das aufgerufen wird, wenn sich die Größe der Überschrift ändert.
        /// </summary>
        public RelayCommand HeaderSizeChangedCommand { get; private set; }

        /// <summary>
        /// Sagt ob aktuell ein Wert aus der liste ausgewählt ist
        /// -> Bei true: es ist aktuell ein Wert aus der Liste ausgewählt
        /// -> Bei false: Es ist aktuell nur der NullWert ausgewählt
        /// </summary>
        public bool IsSingleSelection
        {
            get
            {
                if (IsValueSelected)
                {
                    return true;
                }

                // Index 0 always holds the none entry created in ToViewModel, so a count of 2
                // means exactly one real value exists and it can stand in for an explicit choice.
                return Values.Count == 2;
            }
        }

        /// <summary>
        /// Bildet SelectedItem ab. Sagt aus ob aktuell ein echter Wert geswählt ist.
        /// </summary>
        public bool IsValueSelected => SelectedItem != null && !SelectedItem.IsNoneItem();

        /// <summary>
        /// Frame, Foundation
        /// </summary>
        public SelectableProperty Property { get; set; }

        /// <summary>
        /// Das aktuell ausgewählt Item
        /// </summary>
        public SelectorItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                try
                {
                    // Items are compared by Key, not by reference, so assigning a different
                    // instance with the same key raises no SelectionChanged event; null to null
                    // also returns early.
                    if (_selectedItem?.Key == value?.Key)
                    {
                        return;
                    }

                    // The old key has to be captured before the field is overwritten, because
                    // OnSelectedValueChanged reports it as the removed value.
                    _previousValue = _selectedItem?.Key;

                    _selectedItem = value;
                    OnSelectedValueChanged();
                }
                catch (Exception ex)
                {
                    // Exceptions from the change handlers are not rethrown from the setter; they
                    // are logged, the view model is marked as failed and an error dialog is shown.
                    WingsRetter.HandleException(_handledClientExceptionHandling, ex);

                    ErrorOccurred = true;
                    _dialogService.ShowErrorNumberDialog();
                }
            }
        }

        /// <summary>
        /// Alle Items welche zur Auswahl stehen.
        /// </summary>
        public ObservableCollection<SelectorItemViewModel> Values
        {
            get => _values;
            set
            {
                // Assigning the same collection instance again does not raise PropertyChanged.
                if (_values == value)
                {
                    return;
                }

                _values = value;
                RaisePropertyChanged(nameof(Values));
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Gibt das aktuell ausgewählt Item zurück
        /// </summary>
        /// <remarks>
        /// -> Gibt null zurück wenn es eine Auswahl gibt aber diese das NullObject ist
        /// -> Gibt null zurück wenn es keine Auswahl gibt.
        /// </remarks>
        /// <returns>Aktuell gewähltes item</returns>
        public SelectorItemViewModel GetSelectedItem()
        {
            if (IsValueSelected)
            {
                return SelectedItem;
            }

            return null;
        }

        /// <summary>
        /// Gibt den value des ausgewählt Items
        /// </summary>
        /// <remarks>
        /// -> Gibt null zurück wenn es eine Auswahl gibt aber diese das NullObject ist
        /// -> Gibt null zurück wenn es keine Auswahl gibt.
        /// </remarks>
        /// <returns>Value des aktuell Item</returns>
        public string GetSelectedValue()
        {
            if (IsValueSelected)
            {
                return SelectedItem.Key;
            }

            return null;
        }

        /// <summary>
        /// Gibt das ausgewählt Item oder das einfache erste Item zurück - je nach Modus. Die Methode hilft bei der back to back parameterabfrage
        /// </summary>
        public SelectorItemViewModel GetSingleSelectionItem()
        {
            if (IsValueSelected)
            {
                return SelectedItem;
            }

            if (IsSingleSelection)
            {
                // Index 1 is the only real value when IsSingleSelection holds without a selection,
                // because index 0 is the none entry.
                return Values[1];
            }

            return null;
        }

        /// <summary>
        /// Gibt den value des ausgewählt Items oder des einfachen ersten Items zurück - je nach Modus. Die Methode hilft bei der back to back parameterabfrage
        /// </summary>
        /// <returns>value des ausgewählt Items</returns>
        public string GetSingleSelectionValue()
        {
            if (IsValueSelected)
            {
                return SelectedItem.Key;
            }

            if (IsSingleSelection)
            {
                // Same rule as GetSingleSelectionItem: with a none entry at index 0 and exactly
                // two entries, the value at index 1 is returned.
                return Values[1].Key;
            }

            return null;
        }

        /// <summary>
        /// Erstellt ein Viewmodel von der Propertywertegruppe
        /// </summary>
        /// <param name="selectableProperty">PlPlacer Wertegruppe</param>
        /// <param name="selectedValues">Wert welcher ausgewählt sein soll</param>
        /// <param name="languageCode">Kennung für die Sprache, welche verwendet werden soll (beispielsweise "de-DE")</param>
        /// <param name="bManufacturerCanBeUsed">Gibt an, ob der Hersteller (und nicht die Marke) von Profilen angezeigt werden kann.</param>
        /// <returns>Wertegruppenviewmodel</returns>
        public static SelectorControlViewModel ToViewModel(
            KeyValuePair<SelectableProperty, IEnumerable<DTOProperty>> selectableProperty,
            IDictionary<SelectableProperty, string> selectedValues, string languageCode, bool bManufacturerCanBeUsed)
        {
            if (selectableProperty.Value == null)
            {
                throw new ArgumentException("selectableProperty.Value darf nicht null sein!");
            }

            if (selectedValues == null)
            {
                throw new ArgumentNullException(nameof(selectedValues));
            }

            // The lookup further down uses the indexer, so a missing key would throw there; this
            // check turns that into a clearer argument error.
            if (!selectedValues.ContainsKey(selectableProperty.Key))
            {
                throw new ArgumentException("selectedValues darf keine fremden Werte enhalten!");
            }

            // The language is reloaded before the items and header are built so any localized text
            // they resolve uses the requested language code.
            WingsResourceManager.ReloadCurrentLanguageCode(languageCode);

            // A null entry for this property is treated like an empty string, so no real value
            // name can match it and the none entry stays selected.
            var selectedItem = selectedValues[selectableProperty.Key] ?? string.Empty;

            // The none entry is only enabled when a value is already chosen and the flag allows
            // it; with no current choice, clearing has no effect, so it stays disabled.
            var showManufacturerAvailableIcon = !string.IsNullOrEmpty(selectedItem) && bManufacturerCanBeUsed;

            var observableCollection = new ObservableCollection<SelectorItemViewModel>();
            var noneItem = new SelectorItemViewModel();
            noneItem.SetIsNoneItem(true);
            noneItem.ImageBinding = showManufacturerAvailableIcon ? NONE_ICON_ENABLED_KEY : NONE_ICON_DISABLED_KEY;
            noneItem.IsEnabled = showManufacturerAvailableIcon;
            // The none entry gets rigidity 0; real items take their rigidity from the transfer
            // object.
            noneItem.SetRigidity(0);
            observableCollection.Add(noneItem);
            SelectorItemViewModel selectedItemViewModel = null;
            foreach (var dtoProperty in selectableProperty.Value)
            {
                var item = new SelectorItemViewModel
                {
                    Text = dtoProperty.Name
                };
                item.SetRigidity(dtoProperty.Rigidity);
                item.SetSubcategory(dtoProperty.Subcategory);
                item.IsEnabled = bManufacturerCanBeUsed;
                // The marker behind the item is shown for rigidity 3 or for the "Profiles"
                // subcategory, compared without regard to case.
                item.ImageBindingBehind = dtoProperty.Rigidity == 3 || string.Equals(dtoProperty.Subcategory, "Profiles", StringComparison.InvariantCultureIgnoreCase);
                observableCollection.Add(item);

                // Matching is by exact, case-sensitive name. If several names are equal, the last
                // one wins; if none match, the selection stays null.
                if (dtoProperty.Name == selectedItem)
                {
                    selectedItemViewModel = item;
                }
            }

            // In the initializer SelectedItem is assigned before Values. The setter raises
            // IsSingleSelection before the collection exists, and a reader that touches
            // Values.Count at that point hits a null collection.
            return new SelectorControlViewModel
            {
                Property = selectableProperty.Key,

                Header = IoCKernel.Instance.Get<ILanguageResourceService>(KERNEL_BINDING_KEY).GetEnumDisplayName(selectableProperty.Key, languageCode),
                SelectedItem = selectedItemViewModel,
                Values = observableCollection
            };
        }

        /// <summary>
        /// Tritt auf wenn der Header geladen wird
        /// </summary>
        ///  <param name="param">UiComponent Parameter</param>
        private void OnHeaderLoaded(object param)
        {
            // The load command may pass something other than a Size; such calls are ignored
            // instead of failing the cast.
            if (!(param is Size))
            {
                return;
            }

            var headerSize = (Size)param;

            // Widths at or below 0.05 are ignored so a header that is loaded but not yet measured
            // raises no size event.
            if(headerSize.Width > 0.05)
            {
                HeaderSizeChanged?.Invoke(new SelectorControlHeaderSizeEventArgs(headerSize));
            }


        }

        /// <summary>
        /// Tritt auf wenn sich die Größe der Überschrift ändert.
        /// </summary>
        /// <param name="param">UiComponent Parameter</param>
        private void OnHeaderSizeChanged(object param)
        {
            // Unlike OnHeaderLoaded, this is a direct cast, so the command must always be bound
            // with SizeChangedEventArgs or it throws.
            var sizeChangedEventArgs = (SizeChangedEventArgs)param;
            HeaderSizeChanged?.Invoke(new SelectorControlHeaderSizeEventArgs(sizeChangedEventArgs.NewSize));
        }

        /// <summary>
        /// Tritt auf wenn sich das ausgewählt Item geändert hat.
        /// </summary>
        private void OnSelectedValueChanged()
        {
            // IsSingleSelection depends on SelectedItem, so bindings are told to refresh it
            // whenever the selection changes.
            RaisePropertyChanged(nameof(IsSingleSelection));

            // The removed and added lists hold keys, not item view models. A key can be null,
            // either for no selection or for the none entry.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, new List<string> { _previousValue }, new List<string> { SelectedItem?.Key }));
        }

        #endregion
    }
}
