// Plain stand-in for the Revit UI API (Revit can't be had here): Autodesk.Revit.UI.Selection.
// The selection holds the ids set on it.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private List<ElementId> ids = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(ids);

        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            ids = new List<ElementId>(elementIds);
        }
    }

    /// <summary>The box the user dragged: its two corners as picked (not sorted).</summary>
    public class PickedBox
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }
}
