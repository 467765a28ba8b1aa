/*
 * Holds a shared geometric tolerance, once as a raw value and once converted from feet to
 * millimeters.
 */
namespace Constants
{
	public static class GeometryTolerances
	{
		public static readonly double Tolerance;

		public static readonly double ConvertedTolerance;

		static GeometryTolerances()
		{
			Tolerance = 0.0026041666666666665;
			ConvertedTolerance = Melvemex.PlPlacer.Shared.Models.UnitConverter.FeetToMillimeters(0.0026041666666666665);
		}
	}
}
