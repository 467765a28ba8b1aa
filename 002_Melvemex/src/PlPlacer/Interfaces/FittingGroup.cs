namespace PlPlacer.Interfaces
{
    /// <summary>
    /// A group of fittings, as collected by IFittingGroupFinder and IFittingCurveTypeCollector into
    /// caller-owned lists. No code in the tree reads its members.
    /// </summary>
    public class FittingGroup
    {
    }
}
