/*
 * Returns the current rendered size of the element passed as the converter parameter. The bound
 * value is ignored.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    public class FrameworkElementToSizeConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrameworkElementToSizeConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FrameworkElement frameworkElement = parameter as FrameworkElement;
            if (frameworkElement == null)
            {
                // Size.Empty is returned when the parameter is missing or not a FrameworkElement,
                // so the caller gets no usable size.
                return Size.Empty;
            }
            // ActualWidth and ActualHeight are read once when the binding evaluates. Later layout
            // changes are not reflected until the binding runs again.
            return new Size(frameworkElement.ActualWidth, frameworkElement.ActualHeight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
