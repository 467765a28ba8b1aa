namespace HostInfo
{
    /// <summary>
    /// Reports the running Revit host's version (implemented by HostVersionInfo); the startup
    /// (PlacerStartup.OnStartup) reads the version number through it.
    /// </summary>
    public interface IHostVersionProvider
    {
        /// <summary>The host's version number as the host reports it.</summary>
        string GetVersionNumber();
    }
}
