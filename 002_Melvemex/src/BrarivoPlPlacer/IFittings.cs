namespace BrarivoPlPlacer
{
    /// <summary>
    /// The fitting checks between MEP curves, implemented by Fittings.
    /// </summary>
    public interface IFittings
    {
    }
}
