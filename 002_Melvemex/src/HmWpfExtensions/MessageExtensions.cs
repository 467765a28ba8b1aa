using System;
using System.Globalization;
using System.Text;

namespace HmWpfExtensions
{
    /// <summary>
    /// Message helpers of the exception wrappers.
    /// </summary>
    public static class MessageExtensions
    {
        /// <summary>Token in a message that is replaced by the handling id.</summary>
        public const string HandlingInstanceToken = "{handlingInstanceID}";

        /// <summary>
        /// Returns the message with every handling-id token replaced by the id; null stays null.
        /// </summary>
        public static string GetMessage(string message, Guid handlingInstanceId)
        {
            if (message == null)
            {
                return null;
            }
            return message.Replace(HandlingInstanceToken, handlingInstanceId.ToString("D", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Type, message and stack trace of the exception and of each inner exception, outermost first.
        /// </summary>
        public static string GetExceptionMessages(Exception exception)
        {
            StringBuilder builder = new StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (builder.Length > 0)
                {
                    builder.Append("--- Inner exception ---").Append("\r\n");
                }
                builder.Append(current.GetType().FullName).Append(": ").Append(current.Message).Append("\r\n");
                if (current.StackTrace != null)
                {
                    builder.Append(current.StackTrace).Append("\r\n");
                }
            }
            return builder.ToString();
        }
    }
}
