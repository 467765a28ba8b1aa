/*
 * Declares an internal downloader that raises progress and completion events while it
 * asynchronously downloads a URL, either into a returned Stream or to a file path.
 */
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

namespace Melvemex.PlPlacer.Interfaces.Utils
{
    internal delegate void BackgroundWorkCompletedEventHandler(
        object sender,
        BackgroundWorkCompletedEventArgs e);

    internal interface IBackgroundWorkerWithProgress
    {
        event BackgroundWorkCompletedEventHandler BackgroundWorkCompleted;

        event ProgressChangedEventHandler UpdateProgress;

        Task<Stream> DownloadStreamAsync(string url);

        /// <summary>
        /// Takes the file path before the URL.
        /// </summary>
        Task DownloadFileAsync(string filePath, string url);
    }
}
