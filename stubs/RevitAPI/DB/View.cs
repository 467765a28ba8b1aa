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

        /// <summary>The view's orientation in model coordinates, as set (plan view looking down by default).</summary>
        public XYZ RightDirection { get; set; } = XYZ.BasisX;
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
        public XYZ Origin { get; set; } = XYZ.Zero;

        /// <summary>The crop box (in the view's frame) and whether it crops, as set (none and off by default).</summary>
        public BoundingBoxXYZ CropBox { get; set; }
        public bool CropBoxActive { get; set; }

        private readonly System.Collections.Generic.HashSet<ElementId> hiddenCategories = new System.Collections.Generic.HashSet<ElementId>();

        /// <summary>Categories whose visibility this view can't change (as set; none by default).</summary>
        public System.Collections.Generic.HashSet<ElementId> LockedCategories { get; } = new System.Collections.Generic.HashSet<ElementId>();

        public bool GetCategoryHidden(ElementId categoryId) => hiddenCategories.Contains(categoryId);

        private readonly System.Collections.Generic.HashSet<ElementId> hiddenElements = new System.Collections.Generic.HashSet<ElementId>();

        /// <summary>Hides the elements in this view (Element.IsHidden then answers true).</summary>
        public void HideElements(System.Collections.Generic.ICollection<ElementId> elementIds) => hiddenElements.UnionWith(elementIds);

        internal bool IsElementHidden(ElementId elementId) => hiddenElements.Contains(elementId);

        /// <summary>Whether this is a view template (as set).</summary>
        public bool IsTemplate { get; set; }

        private ViewDiscipline? discipline;

        /// <summary>The view's discipline (none unless set).</summary>
        public ViewDiscipline Discipline { get => discipline.Value; set => discipline = value; }
        public bool HasViewDiscipline() => discipline.HasValue;

        public bool CanCategoryBeHidden(ElementId categoryId) => !LockedCategories.Contains(categoryId);

        public void SetCategoryHidden(ElementId categoryId, bool hide)
        {
            if (!CanCategoryBeHidden(categoryId))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The category can't be hidden in this view.");
            }
            if (hide) hiddenCategories.Add(categoryId); else hiddenCategories.Remove(categoryId);
        }
    }

    public class ViewPlan : View
    {
        public ViewPlan() { ViewType = ViewType.FloorPlan; }
        public ViewPlan(Document document) : base(document) { ViewType = ViewType.FloorPlan; }
    }

    public class ViewSection : View
    {
        public ViewSection() { }
        public ViewSection(Document document) : base(document) { }
    }

    public class ViewDrafting : View
    {
        public ViewDrafting() { ViewType = ViewType.DraftingView; }
        public ViewDrafting(Document document) : base(document) { ViewType = ViewType.DraftingView; }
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

    public enum ViewDiscipline
    {
        Architectural = 1,
        Structural = 2,
        Mechanical = 4,
        Electrical = 8,
        Plumbing = 16,
        Coordination = 4095
    }

    public enum ViewType
    {
        Undefined = 0,
        FloorPlan = 1,
        CeilingPlan = 2,
        Elevation = 3,
        ThreeD = 4,
        DraftingView = 10,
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
