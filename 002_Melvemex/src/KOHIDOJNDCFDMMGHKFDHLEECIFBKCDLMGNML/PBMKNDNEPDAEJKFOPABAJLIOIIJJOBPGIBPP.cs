using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>Element helpers: a built-in parameter, the validity check and the connectors of an element.</summary>
    public static class PBMKNDNEPDAEJKFOPABAJLIOIIJJOBPGIBPP
    {
        /// <summary>The element's built-in parameter; null when the element has none.</summary>
        public static Parameter ICEGOAOBHLKBCICOIGDBFKNEBJHMNHKLMHEL(Element element, BuiltInParameter parameter) =>
            element.get_Parameter(parameter);

        /// <summary>True for an element that exists and is still valid in its document.</summary>
        public static bool HKMODDJFCMHNINGHKEKAMBICNFABEAIPBIPF(Element element) =>
            element != null && element.IsValidObject;

        /// <summary>
        /// The connectors of a pipe or duct (MEP curve) or of a family instance's MEP model; null for
        /// an element without connectors.
        /// </summary>
        public static ConnectorManager BDKIJMOEGMKCDNKPFLBKEBDOEPOHKBIJJMDH(Element element)
        {
            if (element is MEPCurve curve)
            {
                return curve.ConnectorManager;
            }
            return (element as FamilyInstance)?.MEPModel?.ConnectorManager;
        }
    }
}
