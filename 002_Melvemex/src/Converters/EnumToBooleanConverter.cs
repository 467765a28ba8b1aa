/*
 * Converts between an enum property and a bool. Convert reports whether the bound value equals the
 * enum member passed as the converter parameter. ConvertBack writes that member back only when the
 * target becomes true. Both directions return DependencyProperty.UnsetValue when an input is null
 * or is not a defined member, so the binding falls back instead of producing a value.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Converters
{
    [ValueConversion(typeof(Enum), typeof(bool))]
    public class EnumToBooleanConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnumToBooleanConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return DependencyProperty.UnsetValue;
            }
            if (!Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }
            if (!Enum.IsDefined(parameter.GetType(), parameter))
            {
                return DependencyProperty.UnsetValue;
            }
            // Equals on boxed enums compares both type and value, so with parameter Mode.Edit a
            // value of Mode.Edit gives true and Mode.View gives false.
            return parameter.Equals(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return DependencyProperty.UnsetValue;
            }
            if (!Enum.IsDefined(targetType, parameter))
            {
                return DependencyProperty.UnsetValue;
            }
            // A false from the target returns Binding.DoNothing and leaves the source unchanged,
            // so a target that becomes false never overwrites a member another target has just
            // written.
            if (!value.Equals(true))
            {
                return Binding.DoNothing;
            }
            return parameter;
        }
    }
}
