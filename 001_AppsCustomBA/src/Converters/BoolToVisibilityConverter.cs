/*
 * Maps a bound boolean to Visible or Collapsed for WPF bindings, and supports conversion in one
 * direction only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace AppsCustomBA.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public bool Inverted { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool input = false;
            // A null or non-bool value counts as false, so it gives Visible only when Inverted is
            // set.
            if ((value is bool) && ((bool)value == true))
                input = true;

            // XOR lets Inverted flip the mapping: true with Inverted gives Collapsed, and false
            // with Inverted gives Visible.
            if (input ^ Inverted)
                return Visibility.Visible;

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
