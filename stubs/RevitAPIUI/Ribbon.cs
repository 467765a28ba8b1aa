// Plain stand-in for the Revit UI API (Revit can't be had here): ribbon panels and items.
namespace Autodesk.Revit.UI
{
    public class RibbonPanel
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>The items on the panel (the stand-in's list; add to it to put an item on the panel).</summary>
        public System.Collections.Generic.List<RibbonItem> Items { get; } = new System.Collections.Generic.List<RibbonItem>();

        public System.Collections.Generic.IList<RibbonItem> GetItems() => Items.ToArray();
    }

    public class RibbonItem
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }
}
