namespace AppsCustomBA.Models
{
    /// <summary>
    /// Progress state of the setup run, held by BootstrapperApplicationModel.State.
    /// </summary>
    public enum InstallState
    {
        Initializing,
        Applying,
        Cancelled
    }
}
