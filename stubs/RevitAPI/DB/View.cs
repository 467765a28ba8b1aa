// Plain stand-in for the Revit API (Revit can't be had here): views.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public View() { }
        public View(Document document) : base(document) { }

        public ViewType ViewType { get; set; } = ViewType.Undefined;

        /// <summary>The level a plan view is associated with; null for other views.</summary>
        public Level GenLevel { get; set; }
    }

    public class View3D : View
    {
        public View3D() { ViewType = ViewType.ThreeD; }
        public View3D(Document document) : base(document) { ViewType = ViewType.ThreeD; }
    }

    /// <summary>A view placed on a sheet; its box outline is kept as set.</summary>
    public class Viewport : Element
    {
        public Viewport() { }
        public Viewport(Document document) : base(document) { }

        public Outline BoxOutline { get; set; }

        public Outline GetBoxOutline() => BoxOutline;
    }

    public enum ViewType
    {
        Undefined = 0,
        FloorPlan = 1,
        CeilingPlan = 2,
        Elevation = 3,
        ThreeD = 4,
        ProjectBrowser = 7,
        SystemBrowser = 8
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
