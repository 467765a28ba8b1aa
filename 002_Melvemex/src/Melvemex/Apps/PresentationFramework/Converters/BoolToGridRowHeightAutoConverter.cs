/*
 * Maps a bool to a Grid row height. True sizes the row to its content, and false or null collapses
 * it to zero.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    [ValueConversion(typeof(bool), typeof(GridLength))]
    public class BoolToGridRowHeightAutoConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoolToGridRowHeightAutoConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && (bool)value)
            {
                // With GridUnitType.Auto the numeric value 1.0 is ignored, and the row takes the
                // height of its content.
                return new GridLength(1.0, GridUnitType.Auto);
            }
            // A zero star weight gives the row no share of the remaining space, so it collapses
            // without being removed from the grid.
            return new GridLength(0.0, GridUnitType.Star);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null instead of throwing, so a two-way binding writes null back to the
            // source.
            return null;
        }
    }
}
