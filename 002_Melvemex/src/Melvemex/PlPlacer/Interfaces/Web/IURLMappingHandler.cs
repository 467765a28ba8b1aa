/*
 * Declares URL lookup, either by numeric id or from an encoded URL string.
 */
namespace Melvemex.PlPlacer.Interfaces.Web
{
    interface IURLMappingHandler
    {
        string GetUrl(int id);
        string GetUrl(string normallyEncodedUrl);
    }
}
