namespace Melvemex.Revit.Autorouting.Interfaces
{
    /// <summary>
    /// The user's answer to an auto-routing update (IUpdateActionProvider): skip it, update this
    /// curve type, or update all curve types (AutoroutingFamilyPlacer switches on these three).
    /// </summary>
    public enum AutoRoutingUpdateAction
    {
        No,
        Yes,
        All
    }

    /// <summary>
    /// The answer when a family symbol is placed (IPlacingFamilySymbolUpdateActionProvider): only
    /// skip or update.
    /// </summary>
    public enum AutoRoutingUpdateActionPlacingFamilySymbol
    {
        No,
        Yes
    }
}
