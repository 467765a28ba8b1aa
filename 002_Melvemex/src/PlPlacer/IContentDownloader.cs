using System;
using Melvemex.AlviNixBrowser;

namespace PlPlacer
{
    /// <summary>
    /// Downloads a content-browser element's file (and its preview) into a folder
    /// (ContentDownloader; ContentBrowserControl calls it). The token provider is used only for
    /// files on the base server.
    /// </summary>
    public interface IContentDownloader
    {
        string DownloadElement(DTOContentBrowserElement element, string downloadFolder, string fileExtension, string userAgent, string baseUrl, Func<string> tokenProvider);
    }
}
