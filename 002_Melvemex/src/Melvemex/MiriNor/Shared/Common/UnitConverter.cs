namespace Melvemex.MiriNor.Shared.Common
{
    /// <summary>Converts the model's internal lengths (feet).</summary>
    public static class UnitConverter
    {
        public static double ToMillimeters(double feet) => Melvemex.PlPlacer.Shared.Models.UnitConverter.FeetToMillimeters(feet);
    }
}
