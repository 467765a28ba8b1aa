using System;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Outcome of one update check: the installed and the offered version, whether the offered
    /// one is mandatory and where its installer is, or the error the check ended with.
    /// </summary>
    internal sealed class UpdateResult
    {
        private readonly Version _installedVersion;
        private readonly Version _newVersion;
        private readonly Uri _downloadUrl;
        private readonly bool _mandatory;
        private readonly Exception _error;

        public UpdateResult(Version installedVersion, Version newVersion, Uri downloadUrl, bool mandatory)
        {
            _installedVersion = installedVersion;
            _newVersion = newVersion;
            _downloadUrl = downloadUrl;
            _mandatory = mandatory;
        }

        public UpdateResult(Exception error)
        {
            _error = error;
        }

        public Exception Error() => _error;

        public Version InstalledVersion() => _installedVersion;

        public Uri DownloadUrl() => _downloadUrl;

        /// <summary>Only a version above the installed one is an update.</summary>
        public bool UpdateAvailable() => _error == null && _newVersion != null && _installedVersion != null && _newVersion > _installedVersion;

        /// <summary>A mandatory update binds only when there is an installer to apply it with.</summary>
        public bool IsUpdateMandatoryAndCanBeApplied() => UpdateAvailable() && _mandatory && _downloadUrl != null;
    }
}
