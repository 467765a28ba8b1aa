/*
 * Converts numbers between Revit's internal units and a chosen display unit, and supplies small
 * vector, angle and comparison helpers. ConvertFromInternal and ConvertToInternal switch on the
 * DisplayUnitType and send each listed unit to one of a pair of fixed-factor methods below, which
 * are near inverses of each other, so a value sent one way and back returns to itself up to
 * rounding. Any unit not listed is handed to Revit's UnitUtils. The geometry helpers build on each
 * other: ProjectOntoPlane calls RemoveComponentAlong, which calls SquaredLength, and
 * AngleBetweenVectors normalizes through VectorLength. Every method is static and no state is kept
 * between calls.
 */
namespace Helpers
{
    using Autodesk.Revit.DB;
    using System;
  
  


    public static class MathUtils
    {
        #region Unit conversion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ConvertFromInternal(DisplayUnitType unit, double value)
        {
            // Each case converts from the internal base unit implied by the helper it calls: feet
            // for lengths, radians for angles, kelvin for temperature and cubic feet for volumes
            // and flows. Example for centimetres: 1 ft becomes 304.8 mm, and dividing by 10 gives
            // 30.48 cm.
            switch (unit)
            {
                case DisplayUnitType.DUT_CENTIMETERS:
                    value = FeetToMillimeters(value) / 10;
                    break;
                case DisplayUnitType.DUT_METERS:
                    value = FeetToMeters(value);
                    break;
                case DisplayUnitType.DUT_MILLIMETERS:
                    value = FeetToMillimeters(value);
                    break;
                case DisplayUnitType.DUT_DECIMAL_DEGREES:
                    value = RadiansToDegrees(value);
                    break;
                // Watts, volts and volt-amperes share one factor, 10.7639104, which is 1 /
                // 0.09290304, the same square-metre-to-square-foot factor used by
                // SquareMetersToSquareFeet.
                case DisplayUnitType.DUT_WATTS:
                case DisplayUnitType.DUT_VOLTS:
                case DisplayUnitType.DUT_VOLT_AMPERES:
                    value = PowerFromInternal(value);
                    break;
                // Internal pressure is multiplied by feet per metre, so 1 internal unit gives
                // about 3.28084 Pa.
                case DisplayUnitType.DUT_PASCALS:
                    value = InternalToPascals(value);
                    break;
                // The internal value is taken as kelvin, so 293.15 becomes 20 °C.
                case DisplayUnitType.DUT_CELSIUS:
                    value = KelvinToCelsius(value);
                    break;
                // Cubic feet per second become litres per second through the volume factor alone,
                // because the time unit stays the same: 1 gives 28.316846592.
                case DisplayUnitType.DUT_LITERS_PER_SECOND:
                    value = CubicFeetToLiters(value);
                    break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR:
                    value = CubicFeetPerSecondToCubicMetersPerHour(value);
                    break;
                case DisplayUnitType.DUT_CUBIC_METERS:
                    value = CubicFeetToCubicMeters(value);
                    break;
                case DisplayUnitType.DUT_SQUARE_METERS:
                    value = SquareFeetToSquareMeters(value);
                    break;
                case DisplayUnitType.DUT_METERS_PER_SECOND:
                    value = FeetPerSecondToMetersPerSecond(value);
                    break;
                default:
                    // Any unit without a case here, such as feet or inches, is converted by
                    // Revit's UnitUtils, and the result is returned at once instead of through the
                    // shared return below.
                    return UnitUtils.ConvertFromInternalUnits(value, unit);
            }
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ConvertToInternal(DisplayUnitType unit, double value)
        {
            // Mirrors ConvertFromInternal case by case, so a unit added to one switch needs a
            // matching case in the other to keep round trips consistent.
            switch (unit)
            {
                case DisplayUnitType.DUT_CENTIMETERS:
                    // Centimetres are first scaled into millimetres: 30.48 cm becomes 304.8 mm,
                    // which then becomes 1 ft.
                    value = MillimetersToFeet(value * 10);
                    break;
                case DisplayUnitType.DUT_METERS:
                    value = MetersToFeet(value);
                    break;
                case DisplayUnitType.DUT_MILLIMETERS:
                    value = MillimetersToFeet(value);
                    break;
                case DisplayUnitType.DUT_DECIMAL_DEGREES:
                    value = DegreesToRadians(value);
                    break;
                case DisplayUnitType.DUT_WATTS:
                case DisplayUnitType.DUT_VOLTS:
                case DisplayUnitType.DUT_VOLT_AMPERES:
                    value = PowerToInternal(value);
                    break;
                case DisplayUnitType.DUT_PASCALS:
                    value = PascalsToInternal(value);
                    break;
                case DisplayUnitType.DUT_CELSIUS:
                    value = CelsiusToKelvin(value);
                    break;
                case DisplayUnitType.DUT_LITERS_PER_SECOND:
                    value = LitersToCubicFeet(value);
                    break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR:
                    value = CubicMetersPerHourToCubicFeetPerSecond(value);
                    break;
                case DisplayUnitType.DUT_CUBIC_METERS:
                    value = CubicMetersToCubicFeet(value);
                    break;
                case DisplayUnitType.DUT_SQUARE_METERS:
                    value = SquareMetersToSquareFeet(value);
                    break;
                case DisplayUnitType.DUT_METERS_PER_SECOND:
                    value = MetersPerSecondToFeetPerSecond(value);
                    break;
                default:
                    // Units with no case above fall through to Revit's own conversion, matching
                    // the default in ConvertFromInternal.
                    return UnitUtils.ConvertToInternalUnits(value, unit);
            }
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MillimetersToInches(double value)
        {
            // 25.4 mm per inch, so 50.8 mm gives 2 in.
            return value / 25.4d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InchesToMillimeters(double value)
        {
            return value * 25.4d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MillimetersToFeet(double value)
        {
            // 304.8 mm per foot, which is 12 × 25.4; 609.6 mm gives 2 ft.
            return value / 304.8d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double FeetToMillimeters(double value)
        {
            return value * 304.8d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MetersToFeet(double value)
        {
            // 0.3048 m per foot, so 1 m gives about 3.28084 ft.
            return value / 0.3048d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double FeetToMeters(double value)
        {
            return value * 0.3048d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicFeetToCubicMeters(double value)
        {
            // The factor is 0.3048 cubed, the cubic metres in one cubic foot; 1 ft³ gives about
            // 0.0283168 m³.
            return value * 0.028316846592000004d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicMetersToCubicFeet(double value)
        {
            return value / 0.028316846592000004d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double SquareMetersToSquareFeet(double value)
        {
            // The factor is 0.3048 squared; 1 m² gives about 10.7639 ft².
            return value / 0.09290304d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double SquareFeetToSquareMeters(double value)
        {
            return value * 0.09290304d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicFeetPerSecondToCubicMetersPerHour(double value)
        {
            // The volume factor times 3600 seconds per hour: 1 ft³/s gives about 101.94 m³/h.
            return value * 0.028316846592000004d * 3600;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicMetersPerHourToCubicFeetPerSecond(double value)
        {
            // The constant is the rounded reciprocal of 0.028316846592 × 3600, so about 101.94
            // m³/h gives 1 ft³/s, and a round trip with the method above holds only to the digits
            // this constant carries.
            return value * 0.00980962964;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicFeetToLiters(double value)
        {
            // 28.316846592 litres per cubic foot, which is 1000 × 0.3048 cubed.
            return value * 28.316846592d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double LitersToCubicFeet(double value)
        {
            return value / 28.316846592d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CubicMetersPerHourToLitersPerSecond(double value)
        {
            // One cubic metre per hour is 1000 L over 3600 s, so 36 m³/h gives 10 L/s.
            return value / 3.6d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MetersPerSecondToFeetPerSecond(double value)
        {
            // 3.2808399 is feet per metre rounded to eight digits; 10 m/s gives about 32.81 ft/s,
            // and FeetPerSecondToMetersPerSecond divides by the same constant.
            return value * 3.2808399d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double FeetPerSecondToMetersPerSecond(double value)
        {
            return value / 3.2808399d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double BarsToPascals(double value)
        {
            // One bar is 100000 Pa, so 2.5 bar gives 250000 Pa.
            return value * 100000d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double PascalsToBars(double value)
        {
            return value * 0.00001d;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InternalToPascals(double value)
        {
            // Multiplies by MetersToFeet(1), about 3.28084; PascalsToInternal undoes it by
            // multiplying by 0.3048.
            return value * MetersToFeet(1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double PascalsToInternal(double value)
        {
            return value * 0.3048;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double PowerToInternal(double value)
        {
            // 1 W, V or VA becomes 10.7639104 internal units; PowerFromInternal divides by the
            // same factor.
            return value * 10.7639104;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double PowerFromInternal(double value)
        {
            return value / 10.7639104;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CelsiusToKelvin(double value)
        {
            // Fixed offset of 273.15, so 0 °C gives 273.15 K.
            return value + 273.15;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KelvinToCelsius(double value)
        {
            return value - 273.15;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double VectorLength(double x, double y, double z)
        {
            // Euclidean length; (3, 4, 0) gives 5.
            return Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double AngleBetweenVectors(double ax, double ay, double az,
           double bx, double by, double bz)
        {
            double l2 = 0;

            // Each vector is divided by its own length so the dot product below is the cosine of
            // the angle between them. A zero-length vector gives 0/0 here, and the resulting NaN
            // passes through Max, Min and Acos to the result. Example: (1, 0, 0) and (0, 1, 0)
            // give a dot product of 0, Acos gives π/2, and the result is 90.
            l2 = VectorLength(ax, ay, az);
            double a1 = ax / l2;
            double a2 = ay / l2;
            double a3 = az / l2;

            l2 = VectorLength(bx, by, bz);
            double b1 = bx / l2;
            double b2 = by / l2;
            double b3 = bz / l2;

            // The cosine passes through a float cast, so the result in degrees keeps only about
            // seven significant digits, and the dot product is kept within ±1 so rounding cannot
            // make Acos return NaN.
            return ((float)Math.Acos(Math.Max(-1d, Math.Min(1d, a1 * b1 + a2 * b2 + a3 * b3)))) * 180 / Math.PI;
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XYZ ProjectOntoPlane(XYZ Point, Plane Plane1)
        {
            // Moves the point so the plane origin is at zero, strips the part along the normal,
            // then moves it back; the normal need not be unit length. Example: point (1, 2, 5),
            // origin (0, 0, 0), normal (0, 0, 2) gives (1, 2, 0).
            XYZ V1 = RemoveComponentAlong(Point - Plane1.Origin, Plane1.Normal);
            return Plane1.Origin + V1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XYZ RemoveComponentAlong(XYZ xyz0, XYZ xyz1)
        {
            double num = SquaredLength(xyz1);
            // A squared length below 1e-24, meaning a length under 1e-12, is treated as zero and
            // xyz0 is returned unchanged, so the division below never runs with a near-zero
            // divisor.
            if (num < 1E-24)
            {
                return xyz0;
            }
            // Subtracts the projection of xyz0 onto xyz1; dividing by the squared length lets xyz1
            // have any length. Example: xyz0 (1, 2, 5), xyz1 (0, 0, 2): the dot product is 10, 10
            // / 4 × (0, 0, 2) is (0, 0, 5), and the result is (1, 2, 0).
            return xyz0 - xyz0.DotProduct(xyz1) / num * xyz1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double SquaredLength(XYZ xyz0)
        {
            return xyz0.X * xyz0.X + xyz0.Y * xyz0.Y + xyz0.Z * xyz0.Z;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double RadiansToDegrees(double value)
        {
            // The factor is 180 / π, so π / 2 gives 90.
            return value * 57.29577951308232d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DegreesToRadians(double value)
        {
            return Math.PI * value / 180.0;
        }

        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OrderAscending(ref double first, ref double second)
        {
            // Both values are chosen before either is written, so the ref arguments are never read
            // after being overwritten. When the two are equal, or either is NaN, the test is false
            // and the values are swapped.
            double lower = first < second ? first : second;
            double upper = first < second ? second : first;
            first = lower;
            second = upper;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AreEqual(double first, double second, double tolerance = 0.000001d)
        {
            // The comparison is strict: a difference exactly equal to the tolerance counts as
            // unequal, and a tolerance of 0 makes every pair unequal. With the default, 1.0000005
            // and 1 are equal.
            return Math.Abs(first - second) < tolerance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AreEqual(double? first, double? second, double tolerance)
        {
            if (first.HasValue && second.HasValue)
            {
                return AreEqual(first.Value, second.Value, tolerance);
            }

            // Reached when at least one side is null: lifted equality makes two nulls equal and
            // one null against a value unequal, whatever the tolerance.
            return first == second;
        }
    }
}
