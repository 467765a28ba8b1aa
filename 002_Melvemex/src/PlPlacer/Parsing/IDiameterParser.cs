namespace TextServices
{
    /// <summary>
    /// Diameter parser registered by the loader and resolved for the placement services
    /// (implemented by PlPlacer.Parsing.DiameterParser): pipe-size text to millimetres.
    /// </summary>
    public interface IDiameterParser
    {
        bool TryParse(string text, out double diameter);
    }
}
