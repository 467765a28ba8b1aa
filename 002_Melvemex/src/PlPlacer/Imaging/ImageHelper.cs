using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PlPlacer.Imaging
{
    /// <summary>
    /// Decodes an image stream (an embedded resource, for UsedPartItem.BendableSymbol) into a WPF
    /// image, the way Converters.ImageToBitmapImageConverter builds its BitmapImage.
    /// </summary>
    public static class ImageHelper
    {
        public static ImageSource LoadImage(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // Loaded at once so the caller may close the stream afterwards.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.StreamSource = stream;
            bitmapImage.EndInit();
            bitmapImage.Freeze();
            return bitmapImage;
        }
    }
}
