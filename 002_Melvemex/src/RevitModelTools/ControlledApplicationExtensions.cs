// system
using System;
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.ApplicationServices;

namespace RevitModelTools
{
    public static class ControlledApplicationExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is2025(this ControlledApplication application)
        {
            // Ordinal comparison against the exact VersionNumber string; any other release gives
            // false.
            return application.VersionNumber.Equals("2025", StringComparison.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is2026(this ControlledApplication application)
        {
            return application.VersionNumber.Equals("2026", StringComparison.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is2027(this ControlledApplication application)
        {
            return application.VersionNumber.Equals("2027", StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns revit build version as int
        /// example 20180815_1515(x64) -> 20180815
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetVersionBuildInt(this ControlledApplication application)
        {
            int versionBuildInt = 0;
            string versionBuild = application.VersionBuild;
            // Only the text before the first underscore is parsed, e.g. 20180815_1515(x64) gives
            // 20180815.
            int separatorIndex = versionBuild.IndexOf('_');
            // Without an underscore, or when the prefix is not an integer, 0 is returned.
            if (separatorIndex >= 0)
                int.TryParse(versionBuild.Substring(0, separatorIndex), out versionBuildInt);
            return versionBuildInt;
        }
    }
}
