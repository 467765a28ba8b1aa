using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    public static class PlatformImplementationHelper
    {
        /// <summary>
        /// This method returns the implementation assembly path for the specific Revit version that has been
        /// successfully installed
        /// </summary>
        /// <param name="strRevitVersion">Version of Revit</param>
        /// <returns>Full path to the specific implementation assembly</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPlatformImplementationAssemblyPath(string strRevitVersion)
        {
            string strPlatformImplementationAssemblyName = GetPlatformImplementationAssemblyName(strRevitVersion);
            // The implementation file is expected next to this assembly.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), strPlatformImplementationAssemblyName);

        }

        /// <summary>
        /// This method gets the platform implementation version based on Revit version.
        /// </summary>
        /// <param name="strRevitVersion">Version of Revit</param>
        /// <returns>Implementation version</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPlatformImplementationVersion(string strRevitVersion)
        {
            // Version 2017 uses the 2018 implementation. Every other version maps to itself.
            if (strRevitVersion != Global.StrRevitGlobalImplVers2017)
            {
                return strRevitVersion;
            }
            return Global.StrRevitGlobalImplVers2018;
        }
        /// <summary>
        /// This method gets the name of assembly of DLL
        /// </summary>       
        /// <returns>Name of assembly</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPlatformImplementationInterfaceAssembly()
        {
            return Global.StrRevitGlobalImplInterfaceAssembly;                    
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPlatformImplementationAssemblyName(string strRevitVersion)
        {
            string strRevitPlatformVersion = GetPlatformImplementationVersion(strRevitVersion);
            // The file name is built from a format string with two slots: the interface version
            // and the mapped platform version.
            return string.Format(Global.StrRevitGlobalImplInterfaceImplementationFile, Global.PLATFORMIMPLINTERFAVER, strRevitPlatformVersion);
          
        }
    }
}
