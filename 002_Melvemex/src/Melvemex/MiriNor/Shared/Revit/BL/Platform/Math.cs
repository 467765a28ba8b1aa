/*
 * Converts numbers between Revit's internal units and the units shown to users, and adds small
 * vector, angle and tolerance helpers. The two dispatch methods at the top switch on a
 * DisplayUnitType and send each listed unit to a one-way converter further down. Every other unit
 * falls back to Revit's UnitUtils. The converter pairs use inverse factors, so a value sent out
 * through one dispatcher and back through the other returns to itself, up to rounding. The
 * geometry helpers build on each other: point projection calls vector projection, which calls the
 * squared-length helper, and AngleBetween uses VectorLength. The class holds no state.
 */
using Autodesk.Revit.DB;
using G=Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    /// <summary>
    /// Because this class is named Math, the bare name Math inside this namespace refers to it, so
    /// the standard functions are called as System.Math. FeetToMM, RadianToDegree and
    /// DegreeToRadian are extension methods on double.
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// convert revit math value in user displayed unit
        /// </summary>
        /// <param name="displayUnitType">current displayed unit</param>
        /// <param name="dValue">value in revit internal unit</param>
        /// <returns>value in displayed unit</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertRevitIternalUnitToDisplayedUnitRevit(DisplayUnitType displayUnitType, double dValue)
        {
            // Each listed case converts with this class's own factor and then breaks to the shared
            // return. Example for centimeters: 1 internal foot becomes 304.8 mm, and dividing by
            // 10 gives 30.48.
            switch (displayUnitType)
            {
                case DisplayUnitType.DUT_CENTIMETERS: dValue = FeetToMM(dValue) / 10; break;
                case DisplayUnitType.DUT_METERS: dValue = FeetToM(dValue); break;
                case DisplayUnitType.DUT_MILLIMETERS: dValue = FeetToMM(dValue); break;
                case DisplayUnitType.DUT_DECIMAL_DEGREES: dValue = RadianToDegree(dValue); break;
                // Watts, volts and volt-amperes all share the divisor 10.7639104, so 10.7639104
                // internal units become 1 in each of them.
                case DisplayUnitType.DUT_WATTS:
                case DisplayUnitType.DUT_VOLTS:
                case DisplayUnitType.DUT_VOLT_AMPERES: dValue = ConvertToWatt(dValue); break;
                case DisplayUnitType.DUT_PASCALS: dValue = RevitPressureUnitToPascal(dValue); break;
                // The internal temperature is treated as Kelvin here, so 293.15 becomes 20.
                case DisplayUnitType.DUT_CELSIUS: dValue = ConvertKelvinToCelsius(dValue); break;
                case DisplayUnitType.DUT_LITERS_PER_SECOND: dValue = CubicFeetPerSecondToLitersPerSecond(dValue); break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR: dValue = CubicFeetPerSecondToCubicMetersPerHour(dValue); break;
                case DisplayUnitType.DUT_CUBIC_METERS: dValue = CubicFeetToCubicM(dValue); break;
                case DisplayUnitType.DUT_SQUARE_METERS: dValue = SquareFeetToSquareMeter(dValue); break;
                case DisplayUnitType.DUT_METERS_PER_SECOND: dValue = FeetToMeterPerSecound(dValue); break;
                // A unit without a case returns straight from the Revit API and skips the shared
                // return below.
                default: return UnitUtils.ConvertFromInternalUnits(dValue, displayUnitType);
            }
            return dValue;
        }

        /// <summary>
        /// convert user displayed unit in internal revit math value
        /// </summary>
        /// <param name="displayUnitType">current displayed unit</param>
        /// <param name="dValue">value in displayed unit</param>
        /// <returns>value in revit internal unit</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertDisplayedUnitRevitToInternalUnit(DisplayUnitType displayUnitType, double dValue)
        {
            // Mirrors the switch above with the inverse converters. Example for centimeters: 30.48
            // is multiplied by 10 to give 304.8 mm, then divided by 304.8 to give 1 foot.
            switch (displayUnitType)
            {
                case DisplayUnitType.DUT_CENTIMETERS: dValue = MMToFeet(dValue * 10); break;
                case DisplayUnitType.DUT_METERS: dValue = MToFeet(dValue); break;
                case DisplayUnitType.DUT_MILLIMETERS: dValue = MMToFeet(dValue); break;
                case DisplayUnitType.DUT_DECIMAL_DEGREES: dValue = DegreeToRadian(dValue); break;
                case DisplayUnitType.DUT_WATTS:
                case DisplayUnitType.DUT_VOLTS:
                case DisplayUnitType.DUT_VOLT_AMPERES: dValue = ConvertWatt(dValue); break;
                case DisplayUnitType.DUT_PASCALS: dValue = PascalToRevitPressureUnit(dValue); break;
                // Adds 273.15, so 20 becomes 293.15.
                case DisplayUnitType.DUT_CELSIUS: dValue = ConvertCelsiusToKelvin(dValue); break;
                case DisplayUnitType.DUT_LITERS_PER_SECOND: dValue = ConvertLitersPerSecondToCubicFeetPerSecound(dValue); break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR: dValue = CubicMetersPerHourToCubicFeetPerSecond(dValue); break;
                case DisplayUnitType.DUT_CUBIC_METERS: dValue = CubicMToCubitFeet(dValue); break;
                case DisplayUnitType.DUT_SQUARE_METERS: dValue = SquareMeterToSquareFeet(dValue); break;
                case DisplayUnitType.DUT_METERS_PER_SECOND: dValue = MeterPerSecoundToFeet(dValue); break;
                default: return UnitUtils.ConvertToInternalUnits(dValue, displayUnitType);
            }
            return dValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MMToInch(double dMMs)
        {
            // 25.4 mm make one inch, so 50.8 mm gives 2.
            return dMMs / 25.4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double InchToMM(double dInches)
        {
            return dInches * 25.4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MMToFeet(double dMMs)
        {
            // 304.8 mm make one foot, so 609.6 mm gives 2.
            return dMMs / 304.8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FeetToMM(this double dFeets)
        {
            return dFeets * 304.8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MToFeet(double dMs)
        {
            return dMs / 0.3048;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FeetToM(double dFeets)
        {
            return dFeets * 0.3048;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicFeetToCubicM(double dCubicFeet)
        {
            // 0.028316846592 is 0.3048 cubed, the cubic meters in one cubic foot, so 10 cubic feet
            // give about 0.2832.
            return dCubicFeet * 0.028316846592000004;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicMToCubitFeet(double dCubicMeter)
        {
            return dCubicMeter / 0.028316846592000004;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double SquareMeterToSquareFeet(double dSquareMeter)
        {
            // 0.09290304 is 0.3048 squared, the square meters in one square foot.
            return dSquareMeter / 0.09290304;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double SquareFeetToSquareMeter(double dSquareFeet)
        {
            return dSquareFeet * 0.09290304;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicFeetPerSecondToCubicMetersPerHour(double dCubicFeetPerSecond)
        {
            // Converts to cubic meters per second, then multiplies by 3600 seconds per hour, so 1
            // gives about 101.94.
            return dCubicFeetPerSecond * 0.028316846592000004 * 3600;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicMetersPerHourToCubicFeetPerSecond(double dCubicMetersPerHour)
        {
            // 0.00980962964 is about the reciprocal of 0.028316846592 × 3600, so about 101.94
            // gives 1. It undoes the method above only as closely as this rounded constant allows.
            return dCubicMetersPerHour * 0.00980962964;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicFeetPerSecondToLitersPerSecond(double dCubicFeetPerSecond)
        {
            // One cubic foot holds 28.316846592 liters, so 2 gives about 56.63.
            return dCubicFeetPerSecond * 28.316846592;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertLitersPerSecondToCubicFeetPerSecound(double dFeetPerSecound)
        {
            return dFeetPerSecound / 28.316846592;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CubicMetersPerHourToLitersPerSecond(double dCubicMetersPerHour)
        {
            // 3600 seconds per hour over 1000 liters per cubic meter gives 3.6, so 36 m³/h is 10
            // L/s.
            return dCubicMetersPerHour / 3.6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MeterPerSecoundToFeet(double dMeterPerSecound)
        {
            // One meter is 3.2808399 feet, so 2 gives about 6.56. The method below divides by the
            // same constant.
            return dMeterPerSecound * 3.2808399;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FeetToMeterPerSecound(double dFeet)
        {
            return dFeet / 3.2808399;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double BarToPascal(double dBars)
        {
            // One bar is 100000 Pa, so 2.5 gives 250000.
            return dBars * 100000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double PascalToBar(double dPascals)
        {
            return dPascals * 0.00001;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RevitPressureUnitToPascal(double dPressure)
        {
            // MToFeet(1) is about 3.2808, so 1 internal unit gives about 3.28 Pa. The inverse
            // below multiplies by 0.3048.
            return dPressure * MToFeet(1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double PascalToRevitPressureUnit(double dRevitPressureUnit)
        {
            return dRevitPressureUnit * 0.3048;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertWatt(double dWatt)
        {
            // 10.7639104 is the square feet in one square meter. Here it scales 1 W to 10.7639104
            // internal units.
            return dWatt * 10.7639104;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertToWatt(double dInternalUnit)
        {
            return dInternalUnit / 10.7639104;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertCelsiusToKelvin(double dCelsius)
        {
            return dCelsius + 273.15;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertKelvinToCelsius(double dKelvin)
        {
            return dKelvin - 273.15;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double VectorLength(double x1, double y1, double z1)
        {
            // Euclidean length, so (3, 4, 0) gives 5.
            return System.Math.Sqrt(System.Math.Pow(x1, 2) + System.Math.Pow(y1, 2) + System.Math.Pow(z1, 2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double AngleBetween(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            // Each vector is divided by its own length before the dot product, so the result does
            // not depend on either length and falls between 0 and 180 degrees. A zero-length
            // vector produces 0/0, and that NaN passes through Min, Max and Acos, so the result is
            // NaN.
            double lfLength = 0;
            double lfXNormal, lfYNormal, lfZNormal;
            double lfXN, lfYN, lfZN;

            lfLength = VectorLength(x1, y1, z1);
            lfXNormal = x1 / lfLength;
            lfYNormal = y1 / lfLength;
            lfZNormal = z1 / lfLength;

            // Example: (1, 0, 0) and (0, 2, 0) normalize to (1, 0, 0) and (0, 1, 0), the dot
            // product is 0, and the result is 90. The clamp below is needed because rounding can
            // push the dot product of parallel unit vectors just past 1, where Acos returns NaN.
            lfLength = VectorLength(x2, y2, z2);
            lfXN = x2 / lfLength;
            lfYN = y2 / lfLength;
            lfZN = z2 / lfLength;

            // Acos is applied to the dot product of the unit vectors, limited to [-1, 1]. The result is narrowed to
            // float before it is scaled to degrees, so precision is limited to single precision.
            return (float)System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, (lfXNormal * lfXN) + (lfYNormal * lfYN) + (lfZNormal * lfZN)))) * 180 / System.Math.PI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ OrthoProjectPointOnPlane(XYZ oPoint, Plane oPlane)
        {
            // The point is shifted so the plane origin sits at zero, that offset is projected onto
            // the plane, and the origin is added back. This yields the foot of the perpendicular
            // from the point to the plane.
            XYZ oProjectedVect = OrthoProjectVectOnPlane(oPoint - oPlane.Origin, oPlane.Normal);
            return oPlane.Origin + oProjectedVect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ OrthoProjectVectOnPlane(XYZ oVect, XYZ oPlaneNormal)
        {
            // The normal need not be unit length, because the removed component is divided by its
            // squared length. Example: for vector (1, 2, 3) and normal (0, 0, 2), the dot product
            // is 6 and the squared length is 4. Subtracting 1.5 × (0, 0, 2) = (0, 0, 3) gives (1,
            // 2, 0).
            double dNormalSqrLength = VectorSqrLength(oPlaneNormal);
            // A normal shorter than about 1e-12 gives no usable direction, so the vector is
            // returned unchanged instead of dividing by almost zero.
            if (dNormalSqrLength < 1e-24)
            {
                return oVect;
            }
            return oVect - (oVect.DotProduct(oPlaneNormal) / dNormalSqrLength) * oPlaneNormal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double VectorSqrLength(XYZ oVect)
        {
            return oVect.X * oVect.X + oVect.Y * oVect.Y + oVect.Z * oVect.Z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RadianToDegree(this double dAngle)
        {
            // π radians give 180 degrees, and the method below reverses this.
            return dAngle * (180 / System.Math.PI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DegreeToRadian(this double dAngle)
        {
            return (System.Math.PI * dAngle) / 180;
        }

        /// <summary>
        /// orders the angles so that the start angle is the smaller one
        /// </summary>
        /// <param name="dStartAngle">angle to check</param>
        /// <param name="dEndAngle">angle to check</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckStartAndEndAngles(ref double dStartAngle, ref double dEndAngle)
        {
            // Only the order changes. (3, 1) becomes (1, 3), equal values stay as they are, and
            // angles are not wrapped into any range.
            double dMinAngle = ((dStartAngle < dEndAngle) ? dStartAngle : dEndAngle);
            double dMaxAngle = ((dStartAngle < dEndAngle) ? dEndAngle : dStartAngle);
            dStartAngle = dMinAngle;
            dEndAngle = dMaxAngle;
        }

        /// <summary>
        /// Equal (double.Compare) with tolerance
        /// </summary>
        /// <param name="a">value a</param>
        /// <param name="b">value b</param>
        /// <param name="tol">tolerance</param>
        /// <returns>true = euqal</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EqualDoubles(double a, double b, double tol)
        {
            // The comparison is strictly less-than. A difference exactly equal to tol counts as
            // unequal, a tol of 0 never matches, and NaN on either side gives false.
            return System.Math.Abs(a - b) < tol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EqualDoubles(double? a, double? b, double tol)
        {
            // When both values are present, the tolerance compare decides. Otherwise two nulls
            // give true and exactly one null gives false.
            if (a != null && b != null)
            {
                return EqualDoubles(a.Value, b.Value, tol);
            }
            return a == b;
        }
    }
}
