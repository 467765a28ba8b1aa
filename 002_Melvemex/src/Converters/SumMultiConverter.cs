/*
 * Adds all values of a multi-binding as doubles and returns the total. If any input is not yet
 * available, the whole result stays unset.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Converters
{
    public class SumMultiConverter : IMultiValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SumMultiConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double sum = 0.0;
            object[] array = values;
            foreach (object value in array)
            {
                // A single unset input makes the whole result unset instead of giving a partial
                // sum that would briefly show a wrong total.
                if (value == DependencyProperty.UnsetValue)
                {
                    return DependencyProperty.UnsetValue;
                }
                sum += global::System.Convert.ToDouble(value);
            }
            return sum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
