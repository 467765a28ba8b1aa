namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// State the update check shares with the update dialog: the installer the last check offered,
    /// the helper that downloads it and whether the user cancelled the update.
    /// </summary>
    internal static class AutoUpdateGlobals
    {
        public static DownloadHelper DownloadHelper { get; } = new DownloadHelper();

        /// <summary>Address of the installer offered by the last successful check (null when none).</summary>
        public static string ReleaseOrHotfixFileName { get; set; }

        public static bool CancelUpdate { get; set; }
    }
}
