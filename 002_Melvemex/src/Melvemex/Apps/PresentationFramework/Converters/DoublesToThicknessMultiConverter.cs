/*
 * Builds a Thickness from up to four bound numbers in the order left, top, right, bottom. Missing
 * trailing values default to zero.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;
using Localization;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    public class DoublesToThicknessMultiConverter : IMultiValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoublesToThicknessMultiConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // More than four values cannot map onto a Thickness, so the converter throws instead
            // of ignoring the extras.
            if (values.Length > 4)
            {
                throw new ArgumentException(string.Format(StringTable.Get(207348), StringTable.Get(190150)));
            }
            // The array starts as zeros, so inputs 5 and 10 give Thickness(5, 10, 0, 0).
            double[] array = new double[4];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == DependencyProperty.UnsetValue)
                {
                    // One unset input makes the whole result unset, so a partial margin is never
                    // applied.
                    return DependencyProperty.UnsetValue;
                }
                // The binding culture is used, so a string input is parsed with that culture's
                // decimal separator.
                array[i] = System.Convert.ToDouble(values[i], culture);
            }
            return new Thickness(array[0], array[1], array[2], array[3]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
