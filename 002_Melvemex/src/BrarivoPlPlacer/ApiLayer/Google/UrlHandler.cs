namespace BrarivoPlPlacer.ApiLayer.Google
{
    /// <summary>
    /// Base of the handlers that open an address outside Revit (GoogleMapsUrlHandler); each
    /// handler has its own Open methods.
    /// </summary>
    public abstract class UrlHandler
    {
    }
}
