/*
 * Passes the SecurePassword of the PasswordBox given as the converter parameter, ignoring the
 * bound value.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Data;
using Bootstrap;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    public class PasswordBoxConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PasswordBoxConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If the parameter is not a PasswordBox, the result is null rather than an exception.
            return (parameter as PasswordBox)?.SecurePassword;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Convert is supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
