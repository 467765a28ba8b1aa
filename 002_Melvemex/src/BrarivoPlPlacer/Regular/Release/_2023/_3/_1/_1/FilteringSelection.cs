using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BrarivoPlPlacer.Regular.Release._2023._3._1._1
{
    /// <summary>
    /// The selected elements the node solver can work on (those with connectors), and whether the
    /// active view and the selection allow solving at all.
    /// </summary>
    public class FilteringSelection
    {
        public enum EActionStatus
        {
            ActionStatusOk,
            ActionStatusCancel,
            ActionStatusView3D,
            ActionStatusWrongView,
            ActionStatusNoVirtualNodesSelected,
            ActionStatusTooLargeDistance
        }

        private readonly UIDocument uiDocument;

        public FilteringSelection(UIDocument uiDocument)
        {
            this.uiDocument = uiDocument;
        }

        /// <summary>
        /// The ids of the selected elements that have connectors. Outside a model view the status is
        /// wrong view, in a model view other than 3D it is view 3D, and without such an element it is
        /// no virtual nodes selected.
        /// </summary>
        public ICollection<ElementId> GetSelectedElementsId(out EActionStatus status)
        {
            List<ElementId> ids = new List<ElementId>();
            View view = uiDocument.Document.ActiveView;
            if (view == null || (view.ViewType != ViewType.ThreeD && view.ViewType != ViewType.FloorPlan && view.ViewType != ViewType.CeilingPlan && view.ViewType != ViewType.Elevation))
            {
                status = EActionStatus.ActionStatusWrongView;
                return ids;
            }
            if (view.ViewType != ViewType.ThreeD)
            {
                status = EActionStatus.ActionStatusView3D;
                return ids;
            }
            foreach (ElementId id in uiDocument.Selection.GetElementIds())
            {
                Element element = uiDocument.Document.GetElement(id);
                if (element != null && RevitModelTools.ElementHelpers.GetConnectorManager(element) != null)
                {
                    ids.Add(id);
                }
            }
            status = ids.Count == 0 ? EActionStatus.ActionStatusNoVirtualNodesSelected : EActionStatus.ActionStatusOk;
            return ids;
        }
    }
}
