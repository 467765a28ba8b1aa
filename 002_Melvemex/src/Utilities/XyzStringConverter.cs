/*
 * Round-trips an XYZ through text in the form (x, y, z), using invariant culture both ways.
 */
using Autodesk.Revit.DB;
using System.Globalization;

namespace Utilities
{
    public class XyzStringConverter
    {
        public static string ToText(XYZ point) => $@"({point.X.ToString(CultureInfo.InvariantCulture)}, {point.Y.ToString(CultureInfo.InvariantCulture)}, {point.Z.ToString(CultureInfo.InvariantCulture)})";

        public static XYZ FromText(string text)
        {
            XYZ point = null;
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // "(1, 2.5, 3)" splits into "", "1", " 2.5", " 3", "", so valid text gives
                    // five parts, and double.Parse accepts the leading spaces; any other shape, a
                    // parse error or empty text yields null.
                    var parts = text.Split('(', ',', ')');
                    if (parts.Length == 5)
                    {
                        point = new XYZ(double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture), double.Parse(parts[3], CultureInfo.InvariantCulture));
                    }
                }
            }
            catch
            {
            }

            return point;
        }
    }
}
