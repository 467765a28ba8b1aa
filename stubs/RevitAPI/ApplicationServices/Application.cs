// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.ApplicationServices.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; }
        public string VersionName { get; set; }
        public string VersionBuild { get; set; }
    }

    public class ControlledApplication
    {
        public string VersionNumber { get; set; }
        public string VersionName { get; set; }
        public string VersionBuild { get; set; }
    }
}
