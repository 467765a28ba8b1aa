using System;

namespace Melvemex
{
    /// <summary>
    /// Start-up and short-hand front of the shared logger: Initialize points it at a log file and
    /// level, the other calls go to <see cref="Melvemex.Core.Runtime.Log"/>.
    /// </summary>
    public static class LogManager
    {
        private static readonly string Source = typeof(LogManager).Name;

        public static void Initialize(string logFile, Melvemex.Logger.Level level)
        {
            Melvemex.Core.Runtime.Log.Instance.Configure(logFile, level);
        }

        public static void Error(string message, Exception exception)
        {
            Melvemex.Core.Runtime.Log.Error(Source, message);
            Melvemex.Core.Runtime.Log.Error(Source, exception);
        }
    }
}
