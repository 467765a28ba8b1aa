namespace HmWpfExtensions
{
    /// <summary>
    /// Supplies the message text an exception wrapper puts on the exception it creates; null
    /// means "no message".
    /// </summary>
    public interface IMessageHandler
    {
        string HandleMessage();

        string HandleMessage(int unsavedModifications);
    }
}
