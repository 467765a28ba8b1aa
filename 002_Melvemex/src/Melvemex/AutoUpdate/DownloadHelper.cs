using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Downloads the offered installer into a folder, reporting progress and then the downloaded
    /// file or the error.
    /// </summary>
    internal sealed class DownloadHelper
    {
        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        public event EventHandler<DownloadResultInfoEventArgs> DownloadFileCompleted;

        public void DownloadFileAsync(string fileUrl, string targetFolder)
        {
            if (string.IsNullOrWhiteSpace(fileUrl))
                throw new ArgumentNullException(nameof(fileUrl));

            var uri = new Uri(fileUrl);
            string fileFullPath = Path.Combine(targetFolder, Path.GetFileName(uri.LocalPath));
            var client = new WebClient();
            client.DownloadProgressChanged += (sender, e) => DownloadProgressChanged?.Invoke(this, e);
            client.DownloadFileCompleted += (sender, e) =>
            {
                client.Dispose();
                DownloadFileCompleted?.Invoke(this, new DownloadResultInfoEventArgs
                {
                    FileFullPath = e.Error == null && !e.Cancelled ? fileFullPath : null,
                    DownloadException = e.Error
                });
            };
            client.DownloadFileAsync(uri, fileFullPath);
        }
    }
}
