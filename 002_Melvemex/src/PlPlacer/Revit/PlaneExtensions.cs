/*
 * Builds a readable text form of a Revit plane by joining its origin, normal, X and Y vectors,
 * each converted to text.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using PlPlacer.Resources;
using XyzExtensions = Utilities.XyzStringConverter;

namespace PlPlacer.Revit
{
	/// <summary>
	/// Методы расширения плоскости
	/// </summary>
	public static class PlaneExtensions
	{
		/// <summary>
		/// Перевести плоскость в строку
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToText(this Plane plane)
		{
			// The order is origin, normal, X, then Y, and each part follows its own resource
			// string.
			return Strings.Get(250420) + XyzExtensions.ToText(plane.Origin) +
				Strings.Get(250436) + XyzExtensions.ToText(plane.Normal) +
				Strings.Get(250462) + XyzExtensions.ToText(plane.XVec) +
				Strings.Get(250484) + XyzExtensions.ToText(plane.YVec);
		}
	}
}
