namespace PlPlacer
{
    /// <summary>
    /// Common base of the placer's selection actions (ElementBoxSelector). No code in the tree
    /// reads a member of the base itself.
    /// </summary>
    internal abstract class SelectionActionBase
    {
    }
}
