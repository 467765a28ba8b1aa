using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Revit.Utils.RevitSelection;

namespace ElementSelection
{
    public interface IElementSelector
    {
        /// <summary>
        /// The filter and the active view are optional and default to null.
        /// </summary>
        List<Element> SelectElements(List<BuiltInCategory> builtInCategories, ESelectionType selectionType, ElementLogicalFilter filter = null, ElementId activeView = null);
    }
}
