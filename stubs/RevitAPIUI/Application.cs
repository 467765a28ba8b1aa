// Plain stand-in for the Revit UI API (Revit can't be had here): UIApplication and UIDocument.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; } = new Autodesk.Revit.UI.Selection.Selection();
    }
}
