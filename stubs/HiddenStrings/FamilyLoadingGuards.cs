// Stand-ins for the placer's family loading: the assembly-resolver guard the family loaders call first (AssemblyResolver.EnsureRegistered());
// its original is not in the tree. The call does nothing, as the other runtime guards here.
namespace PlPlacer.Infrastructure
{
    internal static class AssemblyResolver
    {
        internal static void EnsureRegistered() { }
    }
}

// Stand-in for the vendor language table the placer reads the piping system family names from
// (ALULGeneral.ALLanguageSystem.GABAOCNE…(id)); a hidden text, given as the placeholder of its id.
namespace ALULGeneral
{
    internal static class ALLanguageSystem
    {
        public static string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(int id) { return HiddenStrings.Placeholder.Text(id); }
    }
}
