using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;

namespace ClientHelpers
{
    /// <summary>
    /// Loads a vector icon from a markup stream.
    /// </summary>
    public static class VectorIconLoader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DrawingImage LoadDrawingImage(Stream source)
        {
            // Only a null stream throws.
            if (source == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9038));
            }
            // The markup root must be a UserControl whose Content is an Image. Any other shape
            // yields null rather than an exception.
            Image image = (XamlReader.Load(source) as UserControl)?.Content as Image;
            return image?.Source as DrawingImage;
        }
    }
}
