// Stand-ins for the texts the curve-type finder reads: the resource strings Messages (the module names and the
// air-king layer name, Melvemex.PlPlacer.Resources.Strings) and the curve-type name patterns (CurveTypeNameParts,
// NamingPatterns). Their originals are hidden resources that are not in the tree; nothing is decoded and no plain
// text is put in their place: each is the placeholder of its key (see Placeholder.cs).
using HiddenStrings;

namespace Melvemex.PlPlacer.Resources.Strings
{
    internal static class Messages
    {
        public static readonly string propPathAirKing = Placeholder.Key("Messages.propPathAirKing");
        public static readonly string vent = Placeholder.Key("Messages.vent");
        public static readonly string el = Placeholder.Key("Messages.el");
    }
}

namespace PlPlacer.CurveTypes
{
    internal static class CurveTypeNameParts
    {
        public static readonly string PrefixGroup = Placeholder.Key("CurveTypeNameParts.PrefixGroup");
        public static readonly string NumberGroup = Placeholder.Key("CurveTypeNameParts.NumberGroup");
    }

    internal static class NamingPatterns
    {
        public static readonly string Standard = Placeholder.Key("NamingPatterns.Standard");
    }
}
