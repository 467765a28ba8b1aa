namespace Melvemex.ULPlPlacerSystem.Vendor
{
    /// <summary>The environment the application runs in: its name, and whether debug mode is on.</summary>
    public interface IAppEnvironment
    {
        string AppName { get; }

        bool IsDebugModeActive();
    }
}
