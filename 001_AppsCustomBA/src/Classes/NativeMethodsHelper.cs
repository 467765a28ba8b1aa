using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace AppsCustomBA.Classes
{
    /// <summary>
    /// File system work that needs the Win32 API.
    /// </summary>
    public static class NativeMethodsHelper
    {
        private const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool MoveFileEx(string existingFileName, string newFileName, int flags);

        /// <summary>
        /// Deletes a folder with all its files and subfolders. A file or folder that cannot be
        /// deleted now (for example the running executable) is scheduled for deletion at the next
        /// reboot. Returns the log lines.
        /// </summary>
        public static List<string> DeleteDirectory(string path)
        {
            List<string> log = new List<string>();
            log.Add(string.Format("Deleting directory {0}", path));
            DirectoryInfo directory = new DirectoryInfo(path);
            if (!directory.Exists)
            {
                log.Add(string.Format("Directory {0} does not exist", path));
                return log;
            }

            foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
            {
                try
                {
                    file.Attributes = FileAttributes.Normal;
                    file.Delete();
                    log.Add(string.Format("Deleted : {0}", file.FullName));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    scheduleDeleteAtReboot(file.FullName, ex, log);
                }
            }

            // Deepest folders first, the folder itself last.
            foreach (DirectoryInfo folder in directory.GetDirectories("*", SearchOption.AllDirectories).OrderByDescending(x => x.FullName.Length).Concat(new[] { directory }))
            {
                try
                {
                    folder.Delete();
                    log.Add(string.Format("Deleted : {0}", folder.FullName));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    scheduleDeleteAtReboot(folder.FullName, ex, log);
                }
            }
            return log;
        }

        private static void scheduleDeleteAtReboot(string path, Exception reason, List<string> log)
        {
            log.Add(string.Format("Could not delete {0} : {1}", path, reason.Message));
            try
            {
                if (MoveFileEx(path, null, MOVEFILE_DELAY_UNTIL_REBOOT))
                {
                    log.Add(string.Format("Scheduled for deletion at reboot : {0}", path));
                }
                else
                {
                    log.Add(string.Format("Scheduling deletion at reboot failed for {0} : error {1}", path, Marshal.GetLastWin32Error()));
                }
            }
            catch (Exception ex)
            {
                // The P/Invoke itself fails where kernel32 is absent.
                log.Add(string.Format("Scheduling deletion at reboot failed for {0} : {1}", path, ex.Message));
            }
        }
    }
}
