using System;
using System.Text;

namespace Melvemex.ErrorHandler.Formatters
{
    /// <summary>
    /// Text of an exception for the log and the error report: type, message and stack trace of
    /// the exception and of each inner exception.
    /// </summary>
    public static class ExceptionFormatter
    {
        public static string Format(Exception exception)
        {
            var sb = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current != exception)
                {
                    sb.AppendLine("--- Inner exception ---");
                }

                sb.Append(current.GetType().FullName).Append(": ").AppendLine(current.Message);
                if (current.StackTrace != null)
                {
                    sb.AppendLine(current.StackTrace);
                }
            }

            return sb.ToString();
        }
    }
}
