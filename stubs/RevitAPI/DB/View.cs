// Plain stand-in for the Revit API (Revit can't be had here): views.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public View() { }
        public View(Document document) : base(document) { }
    }
}
