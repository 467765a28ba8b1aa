// Stand-in for the assembly-resolver guard the family loaders call first (AssemblyResolver.EnsureRegistered());
// its original is not in the tree. The call does nothing, as the other runtime guards here.
namespace PlPlacer.Infrastructure
{
    internal static class AssemblyResolver
    {
        internal static void EnsureRegistered() { }
    }
}
