/*
 * Collects Revit elements for a chosen scope: the whole model, one view, or the user's current
 * selection. A caller may narrow the result by built-in categories, by its own logical filter, or
 * by both. GetElements first merges the category list and the caller's filter into one logical
 * filter. It then runs that filter through a FilteredElementCollector, or tests each selected
 * element against it. The UI application and document come in through the constructor and are used
 * only for reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melvemex.Revit.Utils.RevitSelection;

namespace Selection
{
    public class ElementSelector : ICategoryElementSelector
    {
        private readonly UIApplication uiApplication;

        private readonly Document document;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementSelector(UIApplication uiApplication, Document document)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // Both references are checked before they are stored, so GetElements can use them
            // without null checks.
            if ((object)uiApplication == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9602));
            }

            if ((object)document == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(11056));
            }

            this.uiApplication = uiApplication;
            this.document = document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Element> GetElements(List<BuiltInCategory> categories, ESelectionType selectionType, ElementLogicalFilter filter = null, ElementId viewId = null)
        {
            // A null or empty category list adds no category restriction, so the caller's filter,
            // if any, is used unchanged.
            if (categories != null && categories.Count > 0)
            {
                // Each category becomes its own category filter, and they are joined with OR. For
                // example, [OST_Walls, OST_Doors] matches an element in either category.
                ElementLogicalFilter right = new LogicalOrFilter(categories.Select(item => new ElementCategoryFilter(item)).Cast<ElementFilter>().ToList());
                if ((object)filter != null)
                {
                    // With categories and a caller filter F, an element must match one of the
                    // categories and also pass F. For example, And(Or(Walls, Doors), F).
                    filter = new LogicalAndFilter(right, filter);
                }
                else
                {
                    filter = right;
                }
            }

            // This branch is reached only when there is no category list and no caller filter.
            // Element types are excluded from the collector scopes, but the selection scopes
            // return selected elements as they are.
            if ((object)filter == null)
            {
                switch (selectionType)
                {
                    case ESelectionType.EEntireModel:
                        return new FilteredElementCollector(document).WhereElementIsNotElementType().ToList();
                    case ESelectionType.ECurrentFloorplan:
                        // When viewId is null, the collector is limited to the active view.
                        // Otherwise it uses the view given by the caller.
                        return new FilteredElementCollector(document, (viewId == null) ? document.ActiveView.Id : viewId).WhereElementIsNotElementType().ToList();
                    case ESelectionType.ECurrentSelection:
                    case ESelectionType.ENewSelection:
                        // Both selection types read the selection already in the active UI
                        // document. Each id is resolved against the stored document.
                        return uiApplication.ActiveUIDocument.Selection.GetElementIds().Select(GetSelectedElement).ToList();
                    default:
                        // Any enum value not listed falls through to a NotImplementedException,
                        // whose message includes the value.
                        throw new NotImplementedException(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193340), selectionType));
                }
            }

            ElementLogicalFilter combinedFilter = filter;
            switch (selectionType)
            {
                case ESelectionType.EEntireModel:
                    return new FilteredElementCollector(document).WherePasses(combinedFilter).ToList();
                case ESelectionType.ECurrentFloorplan:
                    return new FilteredElementCollector(document, (viewId == null) ? document.ActiveView.Id : viewId).WherePasses(combinedFilter).ToList();
                case ESelectionType.ECurrentSelection:
                case ESelectionType.ENewSelection:
                    // Selected ids are first resolved to elements. Each element is then tested
                    // with PassesFilter, so only filtered selected elements are returned.
                    return uiApplication.ActiveUIDocument.Selection.GetElementIds().Select(GetFilteredSelectedElement).Where(elem => combinedFilter.PassesFilter(elem))
                        .ToList();
                default:
                    throw new NotImplementedException(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193340), selectionType));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Element GetSelectedElement(ElementId id)
        {
            return document.GetElement(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Element GetFilteredSelectedElement(ElementId id)
        {
            return document.GetElement(id);
        }
    }
}
