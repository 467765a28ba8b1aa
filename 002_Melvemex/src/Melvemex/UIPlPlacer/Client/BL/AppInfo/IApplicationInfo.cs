namespace Melvemex.UIPlPlacer.Client.BL.AppInfo
{
    /// <summary>The application's identity as the menus show it.</summary>
    public interface IApplicationInfo
    {
        string AppName { get; }
    }
}
