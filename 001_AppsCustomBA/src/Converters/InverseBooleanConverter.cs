/*
 * Provides two WPF converters: one negates a single boolean in both binding directions, and the
 * other combines several bound values into one boolean with a logical OR.
 */
using System;
using System.Windows.Data;

namespace AppsCustomBA.Converters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast requires a bool, so a null or any other type throws instead of
            // converting.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
    }

    public class MultiBindingToBooleanConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool flag = false;
            foreach (object obj in values)
            {
                // Entries that are not bools, such as null, are skipped. An empty array or one
                // with no true entry gives false, and {false, null, true} gives true.
                if (obj is bool)
                {
                    flag = flag || (bool)obj;
                }
            }
            return flag;
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
