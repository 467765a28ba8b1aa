/*
 * Turns a System.Drawing image into a WPF BitmapImage by encoding it as PNG into a memory stream
 * and decoding that stream. The binding is one-way only.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Bootstrap;

namespace Converters
{
    public class ImageToBitmapImageConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageToBitmapImageConverter()
        {
            ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // PNG is used as a lossless intermediate format that both System.Drawing and the WPF
            // decoder read.
            MemoryStream memoryStream = new MemoryStream();
            ((Image)value)?.Save(memoryStream, ImageFormat.Png);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // Save leaves the stream position at the end, so without this rewind the decoder would
            // start reading at the end and find no image data.
            memoryStream.Seek(0L, SeekOrigin.Begin);
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Convert is supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
