// Plain stand-in for the Revit UI API (Revit can't be had here): ribbon panels and items.
namespace Autodesk.Revit.UI
{
    public class RibbonPanel
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;
    }
}
