// Plain stand-in for the Revit API (Revit can't be had here): units in the Revit 2020/2021 shape
// (DisplayUnitType, ParameterType, UnitUtils). Internal units are feet, radians, kelvin, kilograms
// and seconds; the factors below follow from that (1 ft = 0.3048 m).
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>The disciplines units are grouped by.</summary>
    public enum UnitGroup
    {
        Common = 0,
        Structural = 1,
        HVAC = 2,
        Electrical = 3,
        Piping = 4,
        Energy = 5
    }

    public enum DisplayUnitType
    {
        DUT_UNDEFINED = -2,
        DUT_METERS = 0,
        DUT_CENTIMETERS,
        DUT_MILLIMETERS,
        DUT_SQUARE_METERS,
        DUT_CUBIC_METERS,
        DUT_LITERS,
        DUT_DECIMAL_DEGREES,
        DUT_DEGREES_AND_MINUTES,
        DUT_CELSIUS,
        DUT_LITERS_PER_SECOND,
        DUT_CUBIC_METERS_PER_SECOND,
        DUT_CUBIC_METERS_PER_HOUR,
        DUT_METERS_PER_SECOND,
        DUT_PASCALS,
        DUT_KILOPASCALS,
        DUT_BARS,
        DUT_PASCALS_PER_METER,
        DUT_WATTS,
        DUT_VOLT_AMPERES,
        DUT_VOLTS,
        DUT_AMPERES,
        DUT_HERTZ,
        DUT_CYCLES_PER_SECOND,
        DUT_KILOGRAMS_MASS,
        DUT_SECONDS,
        DUT_MINUTES,
        DUT_NEWTON_METERS
    }

    public enum ParameterType
    {
        Invalid = 0,
        Text,
        Integer,
        Number,
        Length,
        Area,
        Volume,
        Angle,
        YesNo,
        Material,
        Mass,
        Moment,
        TimeInterval,
        HVACAirflow,
        HVACDuctSize,
        HVACPower,
        HVACPressure,
        HVACTemperature,
        HVACVelocity,
        PipeSize,
        PipingFlow,
        PipingPressure,
        PipingTemperature,
        PipingVelocity,
        PipingVolume,
        ElectricalApparentPower,
        ElectricalCurrent,
        ElectricalFrequency,
        ElectricalPotential,
        ElectricalPower,
        ElectricalWattage
    }

    public static class UnitUtils
    {
        private const double Foot = 0.3048;
        private const double SquareFoot = Foot * Foot;
        private const double CubicFoot = Foot * Foot * Foot;

        /// <summary>Display value per internal value, and the offset added after scaling.</summary>
        private static void GetFactor(DisplayUnitType unit, out double factor, out double offset)
        {
            offset = 0;
            switch (unit)
            {
                case DisplayUnitType.DUT_METERS: factor = Foot; break;
                case DisplayUnitType.DUT_CENTIMETERS: factor = Foot * 100; break;
                case DisplayUnitType.DUT_MILLIMETERS: factor = Foot * 1000; break;
                case DisplayUnitType.DUT_SQUARE_METERS: factor = SquareFoot; break;
                case DisplayUnitType.DUT_CUBIC_METERS: factor = CubicFoot; break;
                case DisplayUnitType.DUT_LITERS: factor = CubicFoot * 1000; break;
                case DisplayUnitType.DUT_DECIMAL_DEGREES:
                case DisplayUnitType.DUT_DEGREES_AND_MINUTES: factor = 180 / Math.PI; break;
                case DisplayUnitType.DUT_CELSIUS: factor = 1; offset = -273.15; break;
                case DisplayUnitType.DUT_LITERS_PER_SECOND: factor = CubicFoot * 1000; break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_SECOND: factor = CubicFoot; break;
                case DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR: factor = CubicFoot * 3600; break;
                case DisplayUnitType.DUT_METERS_PER_SECOND: factor = Foot; break;
                // Pressure: kg/(ft s²) -> kg/(m s²).
                case DisplayUnitType.DUT_PASCALS: factor = 1 / Foot; break;
                case DisplayUnitType.DUT_KILOPASCALS: factor = 1 / Foot / 1000; break;
                case DisplayUnitType.DUT_BARS: factor = 1 / Foot / 100000; break;
                case DisplayUnitType.DUT_PASCALS_PER_METER: factor = 1 / SquareFoot; break;
                // Power, potential and moment carry ft²: kg ft²/s³ -> kg m²/s³.
                case DisplayUnitType.DUT_WATTS:
                case DisplayUnitType.DUT_VOLT_AMPERES:
                case DisplayUnitType.DUT_VOLTS:
                case DisplayUnitType.DUT_NEWTON_METERS: factor = SquareFoot; break;
                case DisplayUnitType.DUT_AMPERES:
                case DisplayUnitType.DUT_HERTZ:
                case DisplayUnitType.DUT_CYCLES_PER_SECOND:
                case DisplayUnitType.DUT_KILOGRAMS_MASS:
                case DisplayUnitType.DUT_SECONDS: factor = 1; break;
                case DisplayUnitType.DUT_MINUTES: factor = 1.0 / 60; break;
                default: throw new Autodesk.Revit.Exceptions.ArgumentException("The display unit is not supported.");
            }
        }

        public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnit)
        {
            double factor, offset;
            GetFactor(displayUnit, out factor, out offset);
            return value * factor + offset;
        }

        public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnit)
        {
            double factor, offset;
            GetFactor(displayUnit, out factor, out offset);
            return (value - offset) / factor;
        }

        public static double Convert(double value, DisplayUnitType currentDisplayUnit, DisplayUnitType desiredDisplayUnit) =>
            ConvertFromInternalUnits(ConvertToInternalUnits(value, currentDisplayUnit), desiredDisplayUnit);
    }
}
