namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Update check for the running add-in (implemented by AutoUpdateManager); nothing calls it
    /// through this type.
    /// </summary>
    public interface IAutoUpdateManager
    {
    }
}
