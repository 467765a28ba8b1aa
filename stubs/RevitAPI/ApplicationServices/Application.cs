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

        /// <summary>The documents open in this session.</summary>
        public Autodesk.Revit.DB.DocumentSet Documents { get; } = new Autodesk.Revit.DB.DocumentSet();
    }

    public class ControlledApplication
    {
        public string VersionNumber { get; set; }
        public string VersionName { get; set; }
        public string VersionBuild { get; set; }

        public event System.EventHandler<Autodesk.Revit.DB.Events.DocumentClosedEventArgs> DocumentClosed;
        public event System.EventHandler<Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs> DocumentSavedAs;

        /// <summary>Raises DocumentClosed as Revit does when a document is closed (sender: the session's application).</summary>
        public void RaiseDocumentClosed(Application sender, Autodesk.Revit.DB.Events.DocumentClosedEventArgs args) => DocumentClosed?.Invoke(sender, args);

        /// <summary>Raises DocumentSavedAs as Revit does after a save-as (sender: the session's application).</summary>
        public void RaiseDocumentSavedAs(Application sender, Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs args) => DocumentSavedAs?.Invoke(sender, args);
    }
}
