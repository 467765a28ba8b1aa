namespace Melvemex.UIPlPlacer.Client.BL.Session
{
    public interface ISessionManager
    {
        /// <summary>Ends the user's session with the service.</summary>
        void EndSession();
    }
}
