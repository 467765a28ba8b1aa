/*
 * Multiplies a bound number by a factor given as the converter parameter string. Both an invalid
 * value and an invalid factor throw instead of returning a fallback.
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
    public class MultiplicationConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiplicationConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is ValueType))
            {
                throw new ArgumentException(string.Format(StringTable.Get(207406), StringTable.Get(22372)));
            }
            // The parameter is parsed with the invariant culture, matching how a factor such as
            // "0.5" is written in XAML.
            if (double.TryParse(parameter as string, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
            {
                // A value of 40 with parameter "1.5" gives 60.0. The value itself is converted
                // with the binding culture, not the invariant one.
                return System.Convert.ToDouble(value, culture) * result;
            }
            // A missing or non-numeric parameter throws, so a typo in the XAML factor fails loudly
            // instead of giving zero.
            throw new ArgumentException(string.Format(StringTable.Get(207450), StringTable.Get(207516)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
