using System;
using System.Globalization;

namespace Brarivo.PlPlacer.Core.PlPlacerUtility
{
    /// <summary>
    /// 千分位格式化: writes a whole number with group separators (the '$k' token of
    /// DynamicTextBuilding). The culture name picks the separator; with over set the culture's own
    /// grouping is used, otherwise plain groups of three with ','. A string that is not a whole
    /// number gives an empty string, which the caller reports as unparsable.
    /// </summary>
    internal sealed class ThousandSeparatorFormatter
    {
        private static readonly ThousandSeparatorFormatter instance = new ThousandSeparatorFormatter();

        private ThousandSeparatorFormatter() { }

        public static ThousandSeparatorFormatter GetInstance()
        {
            return instance;
        }

        public string Format(int value, string culture, bool over)
        {
            return Format((long)value, culture, over);
        }

        public string Format(string value, string culture, bool over)
        {
            long number;
            if (string.IsNullOrEmpty(value) || !long.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
            {
                return string.Empty;
            }
            return Format(number, culture, over);
        }

        private static string Format(long value, string culture, bool over)
        {
            NumberFormatInfo format = over ? GetCulture(culture).NumberFormat : CultureInfo.InvariantCulture.NumberFormat;
            return value.ToString("N0", format);
        }

        private static CultureInfo GetCulture(string culture)
        {
            if (!string.IsNullOrEmpty(culture))
            {
                try
                {
                    return CultureInfo.GetCultureInfo(culture);
                }
                catch (CultureNotFoundException)
                {
                }
            }
            return CultureInfo.CurrentCulture;
        }
    }
}
