/*
 * Converts numeric values between units of the Melvemex MEP schema and Revit's internal units or
 * chosen display units. Two static lookup tables drive it: one maps a Revit parameter type to a
 * schema unit, the other maps a schema unit to a Revit display unit. Units without a display
 * mapping, such as kilowatt or liter per minute, are first rescaled by NormalizeUnit to a unit
 * that has one. GetMultiplicationFactor turns a unit into a factor that ToInternalUnits and
 * FromInternalUnits apply, except for Celsius, where the factor acts as an additive offset.
 */
using System;
using System.Collections.Generic;
using ALBLComparerSystem;
using ALDLExchangeSystem;
using ALGeometrySystem;
using ALTL;
using ALTLGenericDTOSystem;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;

namespace BrarivoPlPlacer.CoreExtensions
{
    internal class RevitUnitConverter

    {
        /// <summary>
        /// Schema unit to Revit display unit; a unit missing here has no Revit conversion and is
        /// either normalized first or passed through unchanged.
        /// </summary>
        private static Dictionary<Melvemex.MepSchema.Enums.UnitType, DisplayUnitType> DisplayUnitTypes;
        /// <summary>
        /// Revit parameter type to the schema unit its values are assumed to use; several
        /// electrical types share utKilowatt, which has no display mapping and depends on
        /// normalization to watts.
        /// </summary>
        private static Dictionary<ParameterType, Melvemex.MepSchema.Enums.UnitType> ParameterUnitTypes;

        static RevitUnitConverter()
        {
            DisplayUnitTypes = new Dictionary<Melvemex.MepSchema.Enums.UnitType, DisplayUnitType>
            {
                { Melvemex.MepSchema.Enums.UnitType.utBar, DisplayUnitType.DUT_BARS },
                { Melvemex.MepSchema.Enums.UnitType.utCubicMeterPerHour, DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR },
                { Melvemex.MepSchema.Enums.UnitType.utCubicMeterPerSecond, DisplayUnitType.DUT_CUBIC_METERS_PER_SECOND },
                { Melvemex.MepSchema.Enums.UnitType.utCurrent, DisplayUnitType.DUT_AMPERES },
                { Melvemex.MepSchema.Enums.UnitType.utDegrees, DisplayUnitType.DUT_DEGREES_AND_MINUTES },
                { Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius, DisplayUnitType.DUT_CELSIUS },
                { Melvemex.MepSchema.Enums.UnitType.utHertz, DisplayUnitType.DUT_HERTZ },
                { Melvemex.MepSchema.Enums.UnitType.utKilogram, DisplayUnitType.DUT_KILOGRAMS_MASS },
                { Melvemex.MepSchema.Enums.UnitType.utKilopascal, DisplayUnitType.DUT_KILOPASCALS },
                { Melvemex.MepSchema.Enums.UnitType.utLiter, DisplayUnitType.DUT_LITERS },
                { Melvemex.MepSchema.Enums.UnitType.utLiterPerSecond, DisplayUnitType.DUT_LITERS_PER_SECOND },
                { Melvemex.MepSchema.Enums.UnitType.utMeter, DisplayUnitType.DUT_METERS },
                { Melvemex.MepSchema.Enums.UnitType.utMeterPerSecond, DisplayUnitType.DUT_METERS_PER_SECOND },
                { Melvemex.MepSchema.Enums.UnitType.utMillimeter, DisplayUnitType.DUT_MILLIMETERS },
                { Melvemex.MepSchema.Enums.UnitType.utMinute, DisplayUnitType.DUT_MINUTES },
                { Melvemex.MepSchema.Enums.UnitType.utNewtonMeter, DisplayUnitType.DUT_NEWTON_METERS },
                { Melvemex.MepSchema.Enums.UnitType.utPascal, DisplayUnitType.DUT_PASCALS },
                { Melvemex.MepSchema.Enums.UnitType.utPascalPerMeter, DisplayUnitType.DUT_PASCALS_PER_METER },
                { Melvemex.MepSchema.Enums.UnitType.utRevolutionsPerSecond, DisplayUnitType.DUT_CYCLES_PER_SECOND },
                { Melvemex.MepSchema.Enums.UnitType.utSecond, DisplayUnitType.DUT_SECONDS },
                { Melvemex.MepSchema.Enums.UnitType.utSquareMeter, DisplayUnitType.DUT_SQUARE_METERS },
                { Melvemex.MepSchema.Enums.UnitType.utVoltage, DisplayUnitType.DUT_VOLTS },
                { Melvemex.MepSchema.Enums.UnitType.utWatt, DisplayUnitType.DUT_WATTS }
            };
            ParameterUnitTypes = new Dictionary<ParameterType, Melvemex.MepSchema.Enums.UnitType>
            {
                { ParameterType.HVACPressure, Melvemex.MepSchema.Enums.UnitType.utBar },
                { ParameterType.HVACTemperature, Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius },
                { ParameterType.HVACAirflow, Melvemex.MepSchema.Enums.UnitType.utCubicMeterPerHour },
                { ParameterType.HVACPower, Melvemex.MepSchema.Enums.UnitType.utWatt },
                { ParameterType.HVACDuctSize, Melvemex.MepSchema.Enums.UnitType.utMeter },
                { ParameterType.HVACVelocity, Melvemex.MepSchema.Enums.UnitType.utMeterPerSecond },
                { ParameterType.ElectricalPotential, Melvemex.MepSchema.Enums.UnitType.utVoltage },
                { ParameterType.ElectricalWattage, Melvemex.MepSchema.Enums.UnitType.utKilowatt },
                { ParameterType.ElectricalPower, Melvemex.MepSchema.Enums.UnitType.utKilowatt },
                { ParameterType.ElectricalApparentPower, Melvemex.MepSchema.Enums.UnitType.utKilowatt },
                { ParameterType.ElectricalCurrent, Melvemex.MepSchema.Enums.UnitType.utCurrent },
                { ParameterType.ElectricalFrequency, Melvemex.MepSchema.Enums.UnitType.utHertz },
                { ParameterType.PipeSize, Melvemex.MepSchema.Enums.UnitType.utMeter },
                { ParameterType.PipingFlow, Melvemex.MepSchema.Enums.UnitType.utLiterPerSecond },
                { ParameterType.PipingTemperature, Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius },
                { ParameterType.PipingPressure, Melvemex.MepSchema.Enums.UnitType.utKilopascal },
                { ParameterType.PipingVolume, Melvemex.MepSchema.Enums.UnitType.utLiter },
                { ParameterType.PipingVelocity, Melvemex.MepSchema.Enums.UnitType.utMeterPerSecond },
                { ParameterType.Mass, Melvemex.MepSchema.Enums.UnitType.utKilogram },
                { ParameterType.Length, Melvemex.MepSchema.Enums.UnitType.utMillimeter },
                { ParameterType.Angle, Melvemex.MepSchema.Enums.UnitType.utDegrees },
                { ParameterType.TimeInterval, Melvemex.MepSchema.Enums.UnitType.utSecond },
                { ParameterType.Area, Melvemex.MepSchema.Enums.UnitType.utSquareMeter },
                { ParameterType.Volume, Melvemex.MepSchema.Enums.UnitType.utLiter },
                { ParameterType.Moment, Melvemex.MepSchema.Enums.UnitType.utNewtonMeter }
            };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Melvemex.MepSchema.Enums.UnitType GetUnitType(ParameterType parameterType)
        {
            Melvemex.MepSchema.Enums.UnitType eResult;
            // On a miss TryGetValue leaves the enum's default (zero) value, so unmapped parameter
            // types do not throw.
            ParameterUnitTypes.TryGetValue(parameterType, out eResult);
            return eResult;
        }

        /// <summary>
        /// Rescales a value in a unit without a display mapping into a related unit that has one,
        /// updating the unit in place; other units are left as they are. Example: 3
        /// utLiterPerMinute becomes 0.05 utLiterPerSecond.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void NormalizeUnit(ref double value, ref Melvemex.MepSchema.Enums.UnitType unitType)
        {
            switch (unitType)
            {
                case Melvemex.MepSchema.Enums.UnitType.utKilowatt:
                    value *= 1000;
                    unitType = Melvemex.MepSchema.Enums.UnitType.utWatt;
                    break;
                case Melvemex.MepSchema.Enums.UnitType.utMillibar:
                    value *= 0.001;
                    unitType = Melvemex.MepSchema.Enums.UnitType.utBar;
                    break;
                case Melvemex.MepSchema.Enums.UnitType.utLiterPerHour:
                    value *= 0.00027777777777777779;
                    unitType = Melvemex.MepSchema.Enums.UnitType.utLiterPerSecond;
                    break;
                case Melvemex.MepSchema.Enums.UnitType.utLiterPerMinute:
                    value *= 0.016666666666666666;
                    unitType = Melvemex.MepSchema.Enums.UnitType.utLiterPerSecond;
                    break;
                case Melvemex.MepSchema.Enums.UnitType.utRevolutionsPerMinute:
                    value *= 0.016666666666666666;
                    unitType = Melvemex.MepSchema.Enums.UnitType.utRevolutionsPerSecond;
                    break;
                // The Celsius value is reset to zero, so GetMultiplicationFactor converts 0 °C and
                // gets the internal offset instead of a scale; ConvertToDisplayUnit never reaches
                // this case because Celsius has a display mapping.
                case Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius:
                    value = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the internal-unit value of one unit of the given type for use as a multiplier;
        /// for Celsius it returns the internal value of 0 °C for use as an offset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetMultiplicationFactor(Melvemex.MepSchema.Enums.UnitType unitType, ParameterType parameterType)
        {
            double m_MltFctr;
            DisplayUnitType m_DspUnt;
            double m_CstmMltFctr = 1;
            // Dimensionless parameters and utNone are never scaled.
            if (unitType == Melvemex.MepSchema.Enums.UnitType.utNone || parameterType == ParameterType.Number)
            {
                return m_CstmMltFctr;
            }
            m_MltFctr = 1;
            // Starting from 1, normalization yields the size of one original unit in the
            // normalized unit, e.g. utKilowatt gives 1000 with utWatt; because the conversion of
            // these units is linear, converting that number gives the factor for the original
            // unit.
            NormalizeUnit(ref m_MltFctr, ref unitType);
            if (DisplayUnitTypes.TryGetValue(unitType, out m_DspUnt))
            {
                // If the normalized unit still has no display mapping, the factor stays 1 and
                // values pass through unscaled.
                m_CstmMltFctr = UnitUtils.ConvertToInternalUnits(m_MltFctr, m_DspUnt);
            }
            return m_CstmMltFctr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ToInternalUnits(double value, Melvemex.MepSchema.Enums.UnitType unitType, ParameterType parameterType)
        {
            double m_MltFctr = GetMultiplicationFactor(unitType, parameterType);
            // Celsius needs an offset, not a scale; Number parameters are excluded because their
            // factor was returned as 1 and must multiply.
            if (unitType == Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius && parameterType != ParameterType.Number)
            {
                // Example: 20 °C becomes 20 plus the internal value of 0 °C.
                return value + m_MltFctr;
            }
            return value * m_MltFctr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double FromInternalUnits(double value, Melvemex.MepSchema.Enums.UnitType unitType, ParameterType parameterType)
        {
            double m_MltFctr = GetMultiplicationFactor(unitType, parameterType);
            if (unitType == Melvemex.MepSchema.Enums.UnitType.utDegreesCelsius && parameterType != ParameterType.Number)
            {
                // Inverse of ToInternalUnits: subtract the Celsius offset or divide by the factor,
                // so a round trip returns the input.
                return value - m_MltFctr;
            }
            return value / m_MltFctr;
        }

        /// <summary>
        /// Converts a value from a schema unit straight to a specific Revit display unit, without
        /// passing through internal units.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ConvertToDisplayUnit(double value, Melvemex.MepSchema.Enums.UnitType unitType, DisplayUnitType displayUnitType)
        {
            DisplayUnitType m_DspUnt;
            // Only unmapped units are normalized here, so the value is rescaled first, e.g. 2
            // utKilowatt becomes 2000 utWatt.
            if (!DisplayUnitTypes.TryGetValue(unitType, out m_DspUnt))
            {
                NormalizeUnit(ref value, ref unitType);
            }

            // No conversion happens when the unit is still unmapped or already equals the target,
            // and the value, possibly normalized, is returned as it is.
            if (DisplayUnitTypes.TryGetValue(unitType, out m_DspUnt) &&  m_DspUnt != displayUnitType)
            {
                value = UnitUtils.Convert(value, m_DspUnt, displayUnitType);
            }

            return value;
        }
    }
}
