/*
 * Declares a COM-visible logging contract keyed by logger name. It has Debug, Info, Warn, Error
 * and Fatal overloads that take a plain message, a LogMessages value with a message, or an
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using Melvemex.Logger;

namespace Melvemex.PlPlacer.Interfaces.Diagnostics
{
    [Guid("85FC9BCB-D57E-4966-B620-388615EE8B19")]
    [ComVisible(true)]
    public interface IComLogger
    {
        void Debug(string loggerName, string message);

        void Debug(string loggerName, LogMessages logMessage, string message);

        /// <summary>
        /// The stack trace is passed as a string rather than an Exception.
        /// </summary>
        void Debug(string loggerName, LogMessages logMessage, string message, string stackTrace);

        void Fatal(string loggerName, Exception exception);

        void Fatal(string loggerName, LogMessages logMessage, string message);

        void Fatal(string loggerName, string message);

        void Error(string loggerName, LogMessages logMessage, string message);

        void Error(string loggerName, LogMessages logMessage, string message, Exception exception);

        void Error(string loggerName, Exception exception);

        /// <summary>
        /// The level comes back through an out parameter rather than a return value, while SetLevel
        /// has one overload for a named logger and one with no name.
        /// </summary>
        void GetLevel(out Level level);

        void Info(string loggerName, LogMessages logMessage, string message);

        void Info(string loggerName, string message);

        void SetLevel(string loggerName, Level level);

        void SetLevel(Level level);

        void Warn(string loggerName, LogMessages logMessage, string message);

        void Warn(string loggerName, string message);
    }
}
