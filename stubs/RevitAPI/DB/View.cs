// Plain stand-in for the Revit API (Revit can't be had here): views.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public View() { }
        public View(Document document) : base(document) { }

        public ViewType ViewType { get; set; } = ViewType.Undefined;
    }

    public enum ViewType
    {
        Undefined = 0,
        FloorPlan = 1,
        CeilingPlan = 2,
        Elevation = 3,
        ThreeD = 4
    }

    /// <summary>A line or fill style of a category, for projection or cut.</summary>
    public class GraphicsStyle : Element
    {
        public GraphicsStyle() { }
        public GraphicsStyle(Document document) : base(document) { }

        public Category GraphicsStyleCategory { get; set; }
        public GraphicsStyleType GraphicsStyleType { get; set; }
    }

    public enum GraphicsStyleType
    {
        Projection = 1,
        Cut = 2
    }
}
