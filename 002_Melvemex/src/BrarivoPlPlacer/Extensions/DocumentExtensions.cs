/*
 * Filters a document's elements of type T, as returned by
 * RevitModelTools.ElementQueries.GetElementsOfClass, to those whose Name equals the given string
 * under the chosen comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;

namespace BrarivoPlPlacer.Extensions
{
    public static class DocumentExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetElementsByName<T>(this Document document, string strName, StringComparison stringComparison) where T : Element
        {
            // Where is deferred, so the name test runs only when the result is enumerated.
            return RevitModelTools.ElementQueries.GetElementsOfClass<T>(document).Where(item => item.Name.Equals(strName, stringComparison));
        }

    }
}
