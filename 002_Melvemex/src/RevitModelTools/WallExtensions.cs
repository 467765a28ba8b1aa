using System;
using System.Runtime.CompilerServices;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;

namespace RevitModelTools
{
  /// <summary>
  /// Extension helpers that read and set a wall's length parameter in millimetres and get its
  /// straight location line.
  /// </summary>
  public static class WallExtensions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetLengthParameter(
      this Wall wall)
    {
      // The built-in parameter is given by its enum name; a wall without it yields null.
      return wall.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasLength(this Wall wall)
    {
      return WallExtensions.GetLengthParameter(wall) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double? GetLength(
      this Wall wall)
    {
      // Starts as null and stays null when the wall has no length parameter, so callers must
      // handle a missing value.
      double? nullable = new double?();
      Parameter parameter = WallExtensions.GetLengthParameter(wall);
      // The raw internal value is converted before it is returned; GetLength and SetLength use a
      // matching pair of conversions so values round-trip.
      if (parameter != null)
        nullable = new double?(LengthConversion.FeetToMillimetres(parameter.AsDouble()));
      return nullable;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetLength(
      this Wall wall,
      double dValue,
      NewTransaction tr)
    {
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = WallExtensions.GetLengthParameter(wall);
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252638));
        // Converts the incoming value back to the internal unit before storing it.
        parameter.Set(LengthConversion.MillimetresToFeet(dValue));
      };
      Utilities.TransactionHelper.Execute(wall.Document, tr, newTransactionDelegateMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Line GetLocationLine(this Wall wall)
    {
      GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) wall);
      // Returns null when the location curve is an arc or other non-line curve. A wall whose
      // Location is not a LocationCurve would throw here, since the cast result is dereferenced
      // without a check.
      return (wall.Location as LocationCurve).Curve as Line;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasLocationLine(this Wall wall)
    {
      GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) wall);
      // True only for walls located by a straight line.
      return wall.GetLocationLine() != null;
    }
  }
}
