/*
 * Carries the outcome of a file download: the full path of the saved file, or the exception that
 * stopped it, read by completion handlers.
 */
using System;

namespace Melvemex.AutoUpdate
{
    internal class DownloadResultInfoEventArgs : EventArgs
    {
        private string _fileFullPath;
        private Exception _downloadException;

        public string FileFullPath
        {
            get { return _fileFullPath; }
            set { _fileFullPath = value; }
        }

        public Exception DownloadException
        {
            get { return _downloadException; }
            set { _downloadException = value; }
        }
    }
}
