using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Revit.Utils.RevitSelection;

namespace Selection
{
    /// <summary>
    /// Selects elements by category, selection type, filter and view (implemented by ElementSelector).
    /// </summary>
    public interface ICategoryElementSelector
    {
        List<Element> GetElements(List<BuiltInCategory> categories, ESelectionType selectionType, ElementLogicalFilter filter = null, ElementId viewId = null);
    }
}
