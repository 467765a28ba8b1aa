using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    /// Element queries on a document by class (and name). The same queries as
    /// BrarivoPlPlacer.EnumerableEx.GetElementsOfType / GetElementsOfNameAndType, which sit outside
    /// the core build with members this layer does not need.
    /// </summary>
    public static class ElementQueries
    {
        public static IEnumerable<T> GetElementsOfClass<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).WherePasses(new ElementClassFilter(typeof(T))).Cast<T>();
        }

        public static IEnumerable<Element> GetElementsOfClass(this Document document, Type type)
        {
            return new FilteredElementCollector(document).WherePasses(new ElementClassFilter(type));
        }

        public static IEnumerable<T> GetElementsOfClassNamed<T>(this Document document, string name, StringComparison comparison) where T : Element
        {
            return document.GetElementsOfClass<T>().Where(item => item.Name.Equals(name, comparison));
        }
    }
}
