/*
 * Turns a rectangle picked in the active view into a view-aligned bounding box and collects the
 * family instances and MEP curves in that view whose bounds intersect it. It can also read the
 * current selection with view elements removed. GetPickedBoundingBox gets the view transform and
 * passes the picked corners to CreateViewBoundingBox, and that box can then be given to
 * CollectElementsInBox. The UIDocument stored by the constructor is used by every later call.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ViewTransforms = BrarivoPlPlacer.Exts.DocumentExts;
using BoundingBoxes = BrarivoPlPlacer.Exts.BoundingBoxXYZExts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
namespace PlPlacer
{
    internal class ElementBoxSelector : SelectionActionBase
    {
        private readonly UIDocument _uiDocument;
        /// <summary>
        ///     컨스트럭터.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementBoxSelector(UIDocument uiDocument)
        {
            RuntimeGuard.Check();
            // A null document is rejected here, so the other methods can use _uiDocument without
            // checking it.
            if (uiDocument == null)
            {
                throw new ArgumentNullException(Strings.Decode(14962));
            }
            _uiDocument = uiDocument;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BoundingBoxXYZ CreateViewBoundingBox(Transform transform, XYZ firstCorner, XYZ secondCorner)
        {
            // Both corners are mapped into the transform's local frame, so the per-axis min and
            // max line up with the view; for example, local corners (5,1) and (2,4) give Min (2,1)
            // and Max (5,4).
            var inverse = transform.Inverse;
            var first = inverse.OfPoint(firstCorner);
            var second = inverse.OfPoint(secondCorner);
            // Depth defaults to plus or minus 3000. Section views with an active crop box use the
            // crop box's Z range instead.
            var minZ = -3000d;
            var maxZ = 3000d;
            var view = _uiDocument.Document.ActiveView;
            if (view is ViewSection)
            {
                var cropBox = view.CropBox;
                if (cropBox != null && view.CropBoxActive)
                {
                    minZ = cropBox.Min.Z;
                    maxZ = cropBox.Max.Z;
                }
            }
            return new BoundingBoxXYZ { Min = new XYZ(Math.Min(first.X, second.X), Math.Min(first.Y, second.Y), minZ), Max = new XYZ(Math.Max(first.X, second.X), Math.Max(first.Y, second.Y), maxZ), Transform = transform };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BoundingBoxXYZ GetPickedBoundingBox(PickedBox pickedBox)
        {
            var transform = ViewTransforms.GetViewTransform(_uiDocument.Document);
            var min = pickedBox.Min;
            var max = pickedBox.Max;
            return CreateViewBoundingBox(transform, min, max);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICollection<ElementId> CollectElementsInBox(BoundingBoxXYZ boundingBox)
        {
            // A null box yields an empty collection instead of an exception.
            if (boundingBox == null)
            {
                return new Collection<ElementId>();
            }
            // Collection is limited to elements in the active view.
            var collector = new FilteredElementCollector(_uiDocument.Document, _uiDocument.Document.ActiveView.Id);
            var familyFilter = new ElementClassFilter(typeof(FamilyInstance));
            var curveFilter = new ElementClassFilter(typeof(MEPCurve));
            var classFilter = new LogicalOrFilter(familyFilter, curveFilter);
            // An intersect test, not a containment test, so elements that only partly overlap the
            // box are kept.
            var boxFilter = new BoundingBoxIntersectsFilter(BoundingBoxes.ToOutline(boundingBox));
            var filter = new LogicalAndFilter(classFilter, boxFilter);
            return collector.WherePasses(filter).ToElementIds();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICollection<ElementId> GetSelectedElementIds()
        {
            var ids = _uiDocument.Selection.GetElementIds();
            // An empty selection is returned directly, without building a collector.
            if (ids.Count <= 0)
            {
                return ids;
            }
            var collector = new FilteredElementCollector(_uiDocument.Document, ids);
            // The inverted category filter removes view elements and keeps everything else.
            ids = collector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Views, true)).ToElementIds();
            return ids;
        }
        public enum EActionStatus
        {
            ActionStatusOk = 0,
            ActionStatusCancel = 1,
            ActionStatusView3D = 2,
            ActionStatusWrongView = 3,
            ActionStatusNoVirtualNodesSelected = 4,
            ActionStatusTooLargeDistance = 5
        }
    }
}
