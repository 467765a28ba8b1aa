namespace RevitModelTools
{
    using Melvemex.MiriNor.Shared.Revit.BL.Platform;

    /// <summary>
    /// Length conversions between Revit's internal feet and millimetres (those of
    /// Melvemex.MiriNor.Shared.Revit.BL.Platform.Math), and the equality of two measured values.
    /// </summary>
    public static class LengthConversion
    {
        /// <summary>Difference below which two measured values count as equal.</summary>
        private const double Tolerance = 1e-9;

        /// <summary>Feet (Revit's internal length) to millimetres.</summary>
        public static double FeetToMillimetres(double feet) => Math.FeetToMM(feet);

        /// <summary>Millimetres to feet.</summary>
        public static double MillimetresToFeet(double millimetres) => Math.MMToFeet(millimetres);

        /// <summary>True when both values differ by less than the tolerance.</summary>
        public static bool IsAlmostEqual(double first, double second) => System.Math.Abs(first - second) < Tolerance;
    }
}
