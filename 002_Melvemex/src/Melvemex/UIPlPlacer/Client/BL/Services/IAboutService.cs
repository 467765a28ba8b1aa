namespace Melvemex.UIPlPlacer.Client.BL.Services
{
    public interface IAboutService
    {
        /// <summary>Shows the about dialog.</summary>
        void ShowAbout();
    }
}
