using System;
using System.Globalization;

namespace PlPlacer.RevitSupport
{
    /// <summary>The date suffix FamilyCleaner gives a renamed family and its types (sortable, culture-independent).</summary>
    internal static class DateStamp
    {
        public static string Format(DateTime date)
        {
            return date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The host application's version, which ResourceFileSystem names its cache folders after.</summary>
    internal static class RevitApplicationHelper
    {
        public static string GetVersionNumber(Autodesk.Revit.ApplicationServices.Application application)
        {
            return application.VersionNumber;
        }
    }
}
