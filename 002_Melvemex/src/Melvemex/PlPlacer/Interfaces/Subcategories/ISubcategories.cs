/*
 * Declares subcategory lookups returned as string dictionaries, either for a named category
 * through the UI application or for a whole document.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Melvemex.PlPlacer.Interfaces.Subcategories
{
    public interface ISubcategories
    {
        Dictionary<string, string> GetSubcategories(UIApplication application, string categoryName);

        Dictionary<string, string> GetSubcategories(Document document);
    }
}
