namespace Melvemex.UIPlPlacer.Client.BL.Mail
{
    public interface IMailService
    {
        /// <summary>Opens the user's mail program with a message to the contact address; false when none could be opened.</summary>
        bool TryOpenMailClient();
    }
}
