using System;
using System.Diagnostics;
using System.IO;

namespace VersionChecking
{
    /// <summary>
    /// The version checker the loader registers under key 1718: tells whether the add-in assembly
    /// that runs is the one installed on disk (false once an update has replaced the file, so the
    /// new version needs a restart of Revit).
    /// </summary>
    public class VersionChecker : IVersionChecker
    {
        public bool Check()
        {
            return Check(typeof(VersionChecker).Assembly.Location, null);
        }

        /// <summary>True when the file holds the running assembly's version, or when there is no such file.</summary>
        [Obsolete]
        public bool Check(string fileName, string appName)
        {
            if (!File.Exists(fileName))
            {
                return true;
            }
            Version running = typeof(VersionChecker).Assembly.GetName().Version;
            FileVersionInfo installed = FileVersionInfo.GetVersionInfo(fileName);
            return new Version(installed.FileMajorPart, installed.FileMinorPart, installed.FileBuildPart, installed.FilePrivatePart) <= running;
        }

        [Obsolete]
        public bool Check(string fileName, string appName, IntPtr owner)
        {
            return Check(fileName, appName);
        }
    }
}
