using Melvemex.Core.Runtime;
using Melvemex.Logger;

namespace Melvemex.Logging
{
    /// <summary>
    /// Writes a log entry through the shared logger at the level its message id stands for:
    /// errors and fatals as such, everything else as information.
    /// </summary>
    public static class LogWriter
    {
        public static void Write(string source, LogMessages messageId, string message)
        {
            switch (messageId)
            {
                case LogMessages.ERROR_FOUND:
                    Log.Error(source, messageId, message);
                    break;
                case LogMessages.FATAL:
                    Log.Fatal(source, messageId, message);
                    break;
                default:
                    Log.Info(source, messageId, message);
                    break;
            }
        }
    }
}
