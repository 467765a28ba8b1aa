/*
 * A DataGrid that exposes a settable SelectedItems dependency property, which can be bound, in
 * place of the base grid's read-only list. After each selection change it copies the base grid's
 * current selection list into that property. The reverse direction is not wired, because the
 * metadata has no change callback, so setting the property does not select rows.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace PlPlacer.Presentation
{
    public class MultiSelectDataGrid : DataGrid
    {
        public static readonly DependencyProperty SelectedItemsProperty = 
            DependencyProperty.Register(
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(206222), 
                typeof(IList), 
                typeof(MultiSelectDataGrid), 
                new PropertyMetadata((PropertyChangedCallback) null));

        public MultiSelectDataGrid()
        {
            // The handler is attached in the constructor, so every instance mirrors its selection
            // from creation onwards.
            this.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
        }

        public IList SelectedItems
        {
            get
            {
                return (IList) this.GetValue(SelectedItemsProperty);
            }
            set
            {
                this.SetValue(SelectedItemsProperty, (object) value);
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // base.SelectedItems is needed here because the unqualified name refers to the
            // property declared in this class.
            SelectedItems = base.SelectedItems;
        }
    }
}
