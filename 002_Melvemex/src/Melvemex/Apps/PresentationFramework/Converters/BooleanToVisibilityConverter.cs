/*
 * Maps a bool to Visibility, with an Inverted switch set on the converter instance. Visible and
 * Collapsed are the only results.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Bootstrap;

namespace Melvemex.Apps.PresentationFramework.Converters
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Instance state: each converter resource keeps its own setting, so an inverted and a
        /// normal converter need separate instances.
        /// </summary>
        private bool inverted;

        public bool Inverted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return inverted;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                inverted = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BooleanToVisibilityConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool counts as false before the XOR. With Inverted false, true
            // gives Visible. With Inverted true, true gives Collapsed, and null or a non-bool
            // gives Visible.
            if ((value is bool && (bool)value) ^ Inverted)
            {
                return Visibility.Visible;
            }
            // Collapsed removes the element from layout, unlike Hidden, which keeps its space.
            return Visibility.Collapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
