using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    /// Family queries (the same reading as PlPlacer's FamilyReferenceManager.GetHostingBehavior).
    /// </summary>
    public static class FamilyQueries
    {
        /// <summary>
        /// The family's hosting behaviour; null when the family has no such integer parameter,
        /// which tells "unknown" apart from None.
        /// </summary>
        public static FamilyHostingBehavior? GetHostingBehavior(Family family)
        {
            Parameter parameter = family.get_Parameter(BuiltInParameter.FAMILY_HOSTING_BEHAVIOR);
            if (parameter != null && parameter.StorageType == StorageType.Integer)
            {
                return (FamilyHostingBehavior)parameter.AsInteger();
            }
            return null;
        }

        /// <summary>The family's type of that name; null when it has none.</summary>
        public static FamilySymbol GetSymbolByName(Family family, string typeName) =>
            GetSymbols(family).FirstOrDefault(symbol => symbol.Name == typeName);

        /// <summary>The family's types.</summary>
        public static IEnumerable<FamilySymbol> GetSymbols(Family family) =>
            family.GetFamilySymbolIds().Select(id => family.Document.GetElement(id)).OfType<FamilySymbol>();
    }
}
