// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.ApplicationServices.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        /// <summary>Factory for objects that belong to no document, such as profiles.</summary>
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();

        /// <summary>Revit files can't be read here, so opening one is refused.</summary>
        public Autodesk.Revit.DB.Document OpenDocumentFile(string modelPath)
        {
            throw new Autodesk.Revit.Exceptions.InvalidOperationException("The Revit file '" + modelPath + "' can't be opened here.");
        }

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
