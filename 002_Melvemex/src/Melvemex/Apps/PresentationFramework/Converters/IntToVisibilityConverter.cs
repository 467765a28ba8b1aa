/*
 * Shows an element when the bound value is a non-zero int and hides it otherwise. Hidden keeps the
 * element's layout space.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    public class IntToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntToVisibilityConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is int))
            {
                // Only a boxed int qualifies, so a long, a double or null also give Hidden.
                return Visibility.Hidden;
            }
            // A value of 0 gives Hidden, while 3 or -3 give Visible.
            return System.Convert.ToInt32(value, culture) == 0 ? Visibility.Hidden : Visibility.Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
