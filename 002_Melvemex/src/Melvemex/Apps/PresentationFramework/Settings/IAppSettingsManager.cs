namespace Melvemex.Apps.PresentationFramework.Settings
{
    /// <summary>The application's settings the about dialog shows: the user's language and the application version.</summary>
    public interface IAppSettingsManager
    {
        string Language { get; }

        string Version { get; }
    }
}
