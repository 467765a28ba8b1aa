// Stand-ins for the two keyed hidden-text helpers RoutingPreferenceRuleManager reads its transaction
// names (EDPIAANP….GCGFNKPH…("_985")) and rule-description suffix (DCJBCGAM….ODJMMHElements(""))
// from. Their tables are not in the tree; as with the other hidden-string stand-ins nothing is decoded:
// each lookup gives the placeholder built from its key (HiddenStrings.Placeholder).
namespace BrarivoPlPlacer.Revit
{
    internal static class EDPIAANPEMFHHCGOFEEMEPONKEOLKMPOFBOD
    {
        public static string GCGFNKPHEODDFJJMABLGOFNMIAKCFIDJNFJ(string key)
        {
            return HiddenStrings.Placeholder.Key(key);
        }
    }

    internal static class DCJBCGAMBMIGBGADPABPFMOBCOPEIALFANE
    {
        public static string ODJMMHElements(string key)
        {
            return HiddenStrings.Placeholder.Key(key);
        }
    }
}
