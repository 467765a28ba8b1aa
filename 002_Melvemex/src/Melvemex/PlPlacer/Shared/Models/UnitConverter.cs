namespace Melvemex.PlPlacer.Shared.Models
{
    public static class UnitConverter
    {
        /// <summary>
        /// Converts feet to mm.
        /// </summary>
        /// <param name="value">The length in feet.</param>
        /// <returns>The length in mm.</returns>
        public static double FeetToMillimeters(double value)
        {
            // 1 foot is exactly 304.8 mm, so 10 feet gives 3048 mm.
            return value * 304.8;
        }

        /// <summary>
        /// Converts mm to feet.
        /// </summary>
        /// <param name="value">The length in mm.</param>
        /// <returns>The length in feet.</returns>
        public static double MillimetersToFeet(double value)
        {
            // Inverse of the above, so 3048 mm gives 10 feet; round trips can differ in the last
            // bits of the double.
            return value / 304.8;
        }
    }
}
