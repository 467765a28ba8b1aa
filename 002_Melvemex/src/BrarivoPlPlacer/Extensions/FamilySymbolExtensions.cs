/*
 * Finds the family instances placed from one family symbol by AND-ing a category filter, a class
 * filter and a FamilyInstanceFilter for that symbol, then running them through a
 * FilteredElementCollector on the symbol's document.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace BrarivoPlPlacer.Extensions
{
    public static class FamilySymbolExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerable<FamilyInstance> GetInstances(this FamilySymbol familySymbol)
        {
            ElementFilter m_Fltr;
            List<ElementFilter> m_Fltrs = new List<ElementFilter>();
            m_Fltrs.Add(new ElementCategoryFilter(familySymbol.Family.FamilyCategory.Id));
            m_Fltrs.Add(new ElementClassFilter(typeof(FamilyInstance)));
            m_Fltrs.Add(new FamilyInstanceFilter(familySymbol.Document, familySymbol.Id));
            // An element is returned only if all three filters pass.
            m_Fltr = new LogicalAndFilter(m_Fltrs);

            // The collector is built here, but the Cast is deferred, so elements are read when the
            // result is enumerated.
            IEnumerable<FamilyInstance> query = from m_Fmlyinst in new FilteredElementCollector(familySymbol.Document).WherePasses(m_Fltr).Cast<FamilyInstance>() select m_Fmlyinst;

            return query;
        }
    }
}
