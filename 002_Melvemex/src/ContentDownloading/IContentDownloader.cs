using System;
using Melvemex.AlviNixBrowser;


namespace ContentDownloading
{
    public interface IContentDownloader
    {
        /// <summary>
        /// The last argument is a callback rather than a path, so the lookup of an existing file
        /// runs only when the downloader calls it.
        /// </summary>
        string DownloadContent(DTOContentBrowserElement obj, string fileUrl, string bimPath, string rfa_version, string preview_path, Func<string> FileFindByExactName_fn);
    }
}
