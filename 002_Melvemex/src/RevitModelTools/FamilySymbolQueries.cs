using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Family symbol helpers.</summary>
    public static class FamilySymbolQueries
    {
        /// <summary>The instances of the symbol placed in its document.</summary>
        public static IEnumerable<FamilyInstance> GetInstances(FamilySymbol symbol) =>
            new FilteredElementCollector(symbol.Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(instance => instance.Symbol != null && instance.Symbol.Id.IntegerValue == symbol.Id.IntegerValue);
    }
}
