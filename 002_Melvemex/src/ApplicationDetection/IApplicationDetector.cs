using System.Collections.Generic;

namespace ApplicationDetection
{
    /// <summary>
    /// An application detector: which versions of an application are known and installed, and
    /// starting one of them.
    /// </summary>
    public interface IApplicationDetector
    {
        bool IsInstalled();

        string GetLatestVersion();

        Dictionary<string, int> GetInstalledVersions();

        Dictionary<string, int> GetKnownVersions();

        bool IsVersionOrLaterInstalled(string version);

        bool IsVersionInstalled(string version);

        object CreateApplication(string version);

        object CreateApplication();
    }
}
