namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    /// <summary>
    /// Names the platform class loader works with: the argument names its checks report, the Revit versions
    /// that share an implementation, the assembly that holds the platform interfaces (Melvemex.RevitAPI.Platform,
    /// this assembly) and the file name of the implementation assembly for one interface version and Revit version.
    /// The implementation assemblies themselves are not part of this repository.
    /// </summary>
    public static class Global
    {
        public const string MSGCHECK1 = "application";
        public const string MSGCHECK2 = "controlledApplication";
        public const string MSGCHECK3 = "strRevitVersion";
        public const string StrRevitGlobalImplVers2017 = "2017";
        public const string StrRevitGlobalImplVers2018 = "2018";
        public const string StrRevitGlobalImplInterfaceAssembly = "Melvemex";
        public const string PLATFORMIMPLINTERFAVER = "1";
        public const string StrRevitGlobalImplInterfaceImplementationFile = "Melvemex.Platform{0}.Revit{1}.dll";
    }
}
