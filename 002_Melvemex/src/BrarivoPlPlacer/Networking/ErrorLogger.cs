using System;
using Melvemex.Core.Runtime;

namespace BrarivoPlPlacer.Networking
{
    /// <summary>
    /// Writes failed web requests (ExceptionLoggingHandler) to the add-in's error log.
    /// </summary>
    internal sealed class ErrorLogger
    {
        private static readonly ErrorLogger instance = new ErrorLogger();

        private ErrorLogger() { }

        public static ErrorLogger GetInstance()
        {
            return instance;
        }

        public void LogException(Exception exception)
        {
            Log.Error(nameof(ErrorLogger), exception);
        }
    }
}
