using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;

using System.Runtime.CompilerServices;

namespace RevitModelTools
{
	public static class SpaceExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetBaseElevation(this Space space)
		{
			// BaseOffset is relative to the space's level, so the level elevation is added to get
			// an absolute height.
			double baseOffset = space.BaseOffset;
			Level level = space.Document.GetElement(space.LevelId) as Level;
			// Called with the level before Elevation is read, since the cast gives null if the
			// element is not a Level.
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(level, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(36286));
			double elevation = level.Elevation;
			// Converts the summed internal value. For example, an elevation of 10 and an offset of
			// 2 give 12 before conversion.
			return LengthConversion.FeetToMillimetres(baseOffset + elevation);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter GetUpperOffsetParameter(this Space space)
		{
			// Returns null when the space has no upper offset parameter; the two methods below
			// depend on that.
			return space.get_Parameter(BuiltInParameter.ROOM_UPPER_OFFSET);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasUpperOffset(this Space space)
		{
			return space.GetUpperOffsetParameter() != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetUpperOffset(this Space space)
		{
			// Falls back to 0 when the parameter is missing, so a missing parameter and a real
			// zero offset look the same here.
			double upperOffset = 0;
			var parameter = space.GetUpperOffsetParameter();
			if (parameter != null)
			{
				upperOffset = LengthConversion.FeetToMillimetres(parameter.AsDouble());
			}
			return upperOffset;
		}
	}
}
