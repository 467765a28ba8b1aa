namespace PlPlacer
{
    /// <summary>
    /// Common base of the placer's components (ContextBoundBase derives from it and adds the
    /// placer context). No code in the tree reads a member of the base itself.
    /// </summary>
    public abstract class PlacerComponent
    {
    }
}
