using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace PlPlacer.Comparison
{
    /// <summary>
    /// Collects the elements of a document that DocumentElementComparer matches by UniqueId:
    /// every element of the document, instances and types alike.
    /// </summary>
    public static class ElementCollector
    {
        public static IEnumerable<Element> CollectElements(Document document)
        {
            return new FilteredElementCollector(document)
                .WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true)))
                .Cast<Element>();
        }
    }
}
