/*
 * Enums for a browser's action (load or place) and its host kind.
 */
namespace Melvemex.AlviNixBrowser
{
    public enum ActionType
    {
        Load = 0,
        Place = 1
    }

    public enum BrowserType
    {
        RevitBrowser = 0,
        AutoCADBrowser = 1
    }
}
