/*
 * Enums for where a parameter's value sits (value or formula column) and for units of measure.
 * Both put Undefined at 0, so a field never assigned reads as Undefined.
 */
namespace Melvemex.MepSchema.Enums
{
    public enum ParameterValueColumnPlacement
    {
        Undefined = 0,
        Value = 1,
        Formula = 2
    }

    public enum UnitType
    {
        Undefined = 0,
        /// <summary>
        /// utNone (1) is its own member, distinct from Undefined (0), so a value explicitly marked
        /// as having no unit can be told apart from an unset one.
        /// </summary>
        utNone = 1,
        /// <summary>
        /// Members from here on are in alphabetical order by name; inserting one mid-list renumbers
        /// every later unit, so any value kept as a number would then map to a different unit.
        /// </summary>
        utBar = 2,
        utCubicMeterPerHour = 3,
        utCubicMeterPerSecond = 4,
        utCurrent = 5,
        utDecibel = 6,
        utDecibelA = 7,
        utDegrees = 8,
        utDegreesCelsius = 9,
        utHertz = 10,
        utKilogram = 11,
        utKilopascal = 12,
        utKilowatt = 13,
        utKilowattperCubicMeterPerSecond = 14,
        utLiter = 15,
        utLiterPerHour = 16,
        utLiterPerMinute = 17,
        utLiterPerSecond = 18,
        utMeter = 19,
        utMeterPerSecond = 20,
        utMillibar = 21,
        utMillimeter = 22,
        utMinute = 23,
        utNewtonMeter = 24,
        utPascal = 25,
        utPascalPerMeter = 26,
        utRevolutionsPerMinute = 27,
        utRevolutionsPerSecond = 28,
        utSecond = 29,
        utSquareMeter = 30,
        utVoltage = 31,
        utWatt = 32
    }
}
