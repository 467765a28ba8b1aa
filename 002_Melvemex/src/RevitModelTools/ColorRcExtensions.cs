using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    ///     Extensions for Autodesk.Revit.DB.Color and System.Drawing.Color interconnection
    /// </summary>
    public static class ColorRcExtensions
    {
        /// <summary>
        ///     Compare two Autodesk.Revit.DB.Color instance by colors
        /// </summary>
        /// <param name="color1">First color</param>
        /// <param name="color2">Second color</param>
        /// <returns>Result of comparison</returns>
        public static bool IsColorEqual(this Color color1, Color color2)
        {
            // Only RGB is compared. Two colours with the same channels are equal even when they
            // are different instances.
            return color1.Red == color2.Red && color1.Green == color2.Green && color1.Blue == color2.Blue;
        }

        /// <summary>
        ///     Creates instance of Autodesk.Revit.DB.Color by specified System.Drawing.Color
        /// </summary>
        /// <param name="color">: System.Drawing.Color instance</param>
        /// <returns>: Created instance</returns>
        public static Color ToRevitColor(System.Drawing.Color color)
        {
            // The alpha of the System.Drawing colour is dropped.
            return new Color(color.R, color.G, color.B);
        }

        /// <summary>
        ///     Creates instance of Sytem.Drawing.Color by specified Autodesk.Revit.DB.Color
        /// </summary>
        /// <param name="color">: Autodesk.Revit.DB.Color instance</param>
        /// <returns>: Created insrance</returns>
        public static System.Drawing.Color ToSystemColor(this Color color)
        {
            // FromArgb with three channels sets alpha to 255, so the result is always opaque.
            return System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);
        }

        public static int ToColorRef(this Color color)
        {
            // Packs the channels as 0x00BBGGRR, red in the low byte. For example, red 255, green
            // 0, blue 0 gives 255, and blue 255 alone gives 16711680.
            return color.Blue << 16 | color.Green << 8 | color.Red;
        }
    }
}
