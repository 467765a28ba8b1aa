namespace Melvemex.Platform.Services
{
    /// <summary>
    /// Gives the user-facing text of a message code, resolved from the service container.
    /// </summary>
    public interface IMessageProvider
    {
        /// <summary>
        /// The text of the message with the given code in the given language, filled with the
        /// arguments.
        /// </summary>
        string GetMessage(int code, string language, object[] args);
    }
}
