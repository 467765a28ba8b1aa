using System;
using System.Reflection;

namespace Melvemex.Shared.General.Langerr
{
    /// <summary>
    /// What an error code says about itself, for EDaltavoException (ErrorKey, IsTechnical).
    /// Written from its callers; the rules follow the tree:
    /// - A code carries its text module in its top two bytes as two characters (AIMLFJ…/LanguageAssemblyResolver,
    ///   Brarivo/PlPlacer/Core/PlPlacerUtility/LocationCodeUtility.TryDecryptCode), e.g. 0x5256xxxx is "RV".
    /// - The language key of a code is the name of the public field holding that code in the module's table type
    ///   (FLIENBBN…/LanguageResourceFile.LoadResourceFile: "each field's value is a code and its name is the lookup name");
    ///   the tree's tables are the types named module + "Strings" (src/PPStrings.cs, NSStrings.cs, …).
    ///   A code whose module has no table in the tree, or which is not in it, has no key (empty).
    /// - Technical: only partly evidenced. The "AL" module's codes are the ones thrown for internal failures
    ///   (SPExceptionBasics/BadPractices and BrarivoPlPlacer/Validation expectation checks, a foreign exception
    ///   carried as 1095500216 in EDaltavoWebException, PluginCommunicator's native call without a stored error),
    ///   while the other modules' codes name conditions of the user's model; so a code of the "AL" module is technical.
    /// </summary>
    internal static class ErrorCodeInfo
    {
        private const string TechnicalModule = "AL";

        /// <summary>The two-character module of a code (top two bytes), as the language resolver reads it.</summary>
        private static string Module(int iErrorCode)
        {
            char c = (char)((iErrorCode & 0xFF000000L) >> 24);
            char c2 = (char)((iErrorCode & 0xFF0000) >> 16);
            return string.Format("{0}{1}", c, c2);
        }

        public static string GetLanguageKey(int iErrorCode)
        {
            Type table = typeof(ErrorCodeInfo).Assembly.GetType(Module(iErrorCode) + "Strings", false);
            if (table != null)
            {
                foreach (FieldInfo field in table.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int) && (int)field.GetValue(null) == iErrorCode)
                    {
                        return field.Name;
                    }
                }
            }
            return string.Empty;
        }

        public static bool IsTechnicalExceptionErrorCode(int iErrorCode)
        {
            return Module(iErrorCode) == TechnicalModule;
        }
    }
}
