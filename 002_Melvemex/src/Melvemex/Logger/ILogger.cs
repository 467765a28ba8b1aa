using System;

namespace Melvemex
{
    /// <summary>
    /// The logger behind <see cref="Melvemex.Core.Runtime.Log"/> and <see cref="LogManager"/>;
    /// the log4net-backed implementation is MelvemexALClassLibrary.Logger.Log4NetLogger. Showing a
    /// logged message to the user is <see cref="LoggerDialogExtensions"/>.
    /// </summary>
    public interface ILogger
    {
        void Debug(string source, string message);
        void Debug(string source, Melvemex.Logger.LogMessages messageId, string message);
        void Debug(string source, Melvemex.Logger.LogMessages messageId, string message, string details);
        void Info(string source, string message);
        void Info(string source, Melvemex.Logger.LogMessages messageId, string message);
        void Info(string source, Melvemex.Logger.LogMessages messageId, string message, string details);
        void Warn(string source, string message);
        void Warn(string source, Melvemex.Logger.LogMessages messageId, string message);
        void Error(string source, Exception exception);
        void Error(string source, string message);
        void Error(string source, Melvemex.Logger.LogMessages messageId, string message);
        void Fatal(string source, Exception exception);
        void Fatal(string source, Melvemex.Logger.LogMessages messageId, string message);
        void Fatal(string source, Melvemex.Logger.LogMessages messageId, string message, Exception exception);
        void GetLevel(out Melvemex.Logger.Level level);
        void SetLevel(Melvemex.Logger.Level level);
        void SetLevel(string source, Melvemex.Logger.Level level);
        void Configure(string logFile, Melvemex.Logger.Level level);
    }
}
