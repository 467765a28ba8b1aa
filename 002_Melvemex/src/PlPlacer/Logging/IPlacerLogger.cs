namespace PlPlacer.Logging
{
    /// <summary>
    /// The logger the curve-type provider is given and hands on to the curve-type creator; neither
    /// calls a member on it.
    /// </summary>
    public interface IPlacerLogger
    {
    }
}
