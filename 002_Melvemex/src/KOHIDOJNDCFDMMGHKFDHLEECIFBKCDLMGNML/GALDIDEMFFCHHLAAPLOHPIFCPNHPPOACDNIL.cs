using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>
    /// Family queries (the same reading as PlPlacer's FamilyReferenceManager.GetHostingBehavior).
    /// </summary>
    public static class GALDIDEMFFCHHLAAPLOHPIFCPNHPPOACDNIL
    {
        /// <summary>
        /// The family's hosting behaviour; null when the family has no such integer parameter,
        /// which tells "unknown" apart from None.
        /// </summary>
        public static FamilyHostingBehavior? LPPDLEEHEEJPBOJANACLLHBCPHJEMGEBKBMC(Family family)
        {
            Parameter parameter = family.get_Parameter(BuiltInParameter.FAMILY_HOSTING_BEHAVIOR);
            if (parameter != null && parameter.StorageType == StorageType.Integer)
            {
                return (FamilyHostingBehavior)parameter.AsInteger();
            }
            return null;
        }

        /// <summary>The family's type of that name; null when it has none.</summary>
        public static FamilySymbol EFJJEIEBOOPNCHDFKOLLLGEPLLLCOCNIFJJP(Family family, string typeName) =>
            DLBFJBEEMLDLCBCNEMBPMAHNAIGOBGFHGFCB(family).FirstOrDefault(symbol => symbol.Name == typeName);

        /// <summary>The family's types.</summary>
        public static IEnumerable<FamilySymbol> DLBFJBEEMLDLCBCNEMBPMAHNAIGOBGFHGFCB(Family family) =>
            family.GetFamilySymbolIds().Select(id => family.Document.GetElement(id)).OfType<FamilySymbol>();
    }
}
