// Stand-in for the placer's shared-parameter keys (PlPlacer.Parameters.PlacerParameters and ParameterCatalog,
// PlPlacer.Extensions.ParameterKeys). Their GUIDs and names are hidden data that is not in the tree: nothing is
// decoded and no look-alike GUID is put in their place. Each key stands as a placeholder: its GUID carries the key's
// number in the first field and zeros elsewhere (distinct per key, visibly not a real one), its name is the
// placeholder text of the key (see Placeholder.cs).
using System;
using System.Linq;

namespace HiddenStrings
{
    internal sealed class SharedParameterKey
    {
        internal static SharedParameterKey[] All => new[]
        {
            PlPlacer.Parameters.PlacerParameters.FamilyParameter, PlPlacer.Parameters.PlacerParameters.TypeParameter,
            PlPlacer.Extensions.ParameterKeys.BendAngle, PlPlacer.Extensions.ParameterKeys.BendAngleAlt,
            PlPlacer.Extensions.ParameterKeys.FittingAngle, PlPlacer.Extensions.ParameterKeys.FittingAngleAlt,
            PlPlacer.Extensions.ParameterKeys.LibModelGuid, PlPlacer.Extensions.ParameterKeys.Reviser
        };

        private readonly Guid guid;

        internal SharedParameterKey(int number, string key)
        {
            guid = new Guid(number, 0, 0, new byte[8]);
            Name = Placeholder.Key(key);
        }

        public string Name { get; }

        public Guid Get() { return guid; }

        public Guid GetGuid() { return guid; }
    }
}

namespace PlPlacer.Parameters
{
    internal static class PlacerParameters
    {
        public static readonly HiddenStrings.SharedParameterKey FamilyParameter = new HiddenStrings.SharedParameterKey(1, "PlacerParameters.FamilyParameter");
        public static readonly HiddenStrings.SharedParameterKey TypeParameter = new HiddenStrings.SharedParameterKey(2, "PlacerParameters.TypeParameter");
    }

    /// <summary>The known shared parameters by GUID (null for an unknown one).</summary>
    internal static class ParameterCatalog
    {
        public static HiddenStrings.SharedParameterKey FindByGuid(Guid guid)
        {
            return HiddenStrings.SharedParameterKey.All.FirstOrDefault(key => key.GetGuid() == guid);
        }
    }
}

namespace PlPlacer.Extensions
{
    internal static class ParameterKeys
    {
        public static readonly HiddenStrings.SharedParameterKey BendAngle = new HiddenStrings.SharedParameterKey(3, "ParameterKeys.BendAngle");
        public static readonly HiddenStrings.SharedParameterKey BendAngleAlt = new HiddenStrings.SharedParameterKey(4, "ParameterKeys.BendAngleAlt");
        public static readonly HiddenStrings.SharedParameterKey FittingAngle = new HiddenStrings.SharedParameterKey(5, "ParameterKeys.FittingAngle");
        public static readonly HiddenStrings.SharedParameterKey FittingAngleAlt = new HiddenStrings.SharedParameterKey(6, "ParameterKeys.FittingAngleAlt");
        public static readonly HiddenStrings.SharedParameterKey LibModelGuid = new HiddenStrings.SharedParameterKey(7, "ParameterKeys.LibModelGuid");
        public static readonly HiddenStrings.SharedParameterKey Reviser = new HiddenStrings.SharedParameterKey(8, "ParameterKeys.Reviser");
    }
}
