using System;

using System.Configuration;
using System.IO;

namespace MelvemexALClassLibrary.Logger
{
    /// <summary>
    /// All state is static, so every instance writes through the same log4net logger, file name and
    /// level. Creating another instance resets the static file name and level, but while the logger
    /// is marked configured those values are not passed on to log4net again.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4B425605-4382-4D4C-A509-5A47D1E358F0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal class Log4NetLogger : Melvemex.ILogger
    {
        /// <summary>
        /// Whether log4net has been configured.
        /// </summary>
        private static bool isConfigured;

        /// <summary>
        /// The log4net logger.
        /// </summary>
        private static log4net.ILog log;

        /// <summary>
        /// The file appender this logger attached to the root, replaced when it is configured again.
        /// </summary>
        private static log4net.Appender.IAppender ownAppender;

        /// <summary>
        /// Initializes a new instance of the logger.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Log4NetLogger()
        {
            // This must run before the first encrypted-string lookup, which happens in
            // GetDefaultFilename below.
            AssemblyInitializer.Initialize();

            // Type and Level have to be set before Initialize, which reads both to name the logger
            // and set its level.
            Type = typeof(object);
            Level = Melvemex.Logger.Level.Debug;

            SetLogFilename(GetDefaultFilename());

            Initialize();
        }

        /// <summary>
        /// Gets the default filename.
        /// </summary>
        /// <returns>The default filename.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDefaultFilename()
        {
            string baseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (string.IsNullOrEmpty(baseDirectory))
                {
                    // This is used when the application-data folder cannot be resolved, so logging
                    // still has a target path.
                    baseDirectory = EncryptedStrings.Get(82612);
                }
                else
                {
                    // The three segments are joined in order under the application-data folder to
                    // form the full default path.
                    baseDirectory = Path.Combine(baseDirectory, EncryptedStrings.Get(1658));

                    baseDirectory = Path.Combine(baseDirectory, EncryptedStrings.Get(1680));

                    baseDirectory = Path.Combine(baseDirectory, EncryptedStrings.Get(82670));
                }

                return baseDirectory;

        }

        /// <summary>
        /// The default filename.
        /// </summary>
        private static string defaultFilename;

        #region Properties

        /// <summary>
        /// Gets The default filename.
        /// </summary>
        /// <returns>The default filename.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLogFilename()
        {
            return defaultFilename;
        }

        /// <summary>
        /// Sets the default filename.
        /// </summary>
        /// <param name="a">The default filename.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SetLogFilename(string a)
        {
            defaultFilename = a;
        }

        /// <summary>
        /// The log level.
        /// </summary>
        private static Melvemex.Logger.Level level;

        /// <summary>
        /// Gets Log level.
        /// </summary>
        public static Melvemex.Logger.Level Level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return level;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                level = value;
            }
        }

        /// <summary>
        /// The log type.
        /// </summary>
        private static System.Type type;

        /// <summary>
        /// Gets Log type.
        /// </summary>
        public static System.Type Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return type;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                type = value;
            }
        }

        #endregion

        /// <summary>
        /// Logs the message with Information level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Info(string a, string b)
        {
            log.Info(a + EncryptedStrings.Get(28634) + b);
        }

        /// <summary>
        /// Logs the message with Information level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Info(string a, Melvemex.Logger.LogMessages b, string c)
        {
            // For SQL text, line breaks are replaced so the statement stays on a single log line.
            // This throws if c is null.
            if (b == Melvemex.Logger.LogMessages.SQL_STRING)
                log.Info(a + EncryptedStrings.Get(28634) + GetLogMessage(Melvemex.Logger.LogMessages.SQL_STRING, c.Replace(Environment.NewLine, EncryptedStrings.Get(82700))));
            else
                log.Info((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c));
        }

        /// <summary>
        /// Logs the message with Information level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The log message parameter
        /// </param>
        /// <param name="d">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Info(string a, Melvemex.Logger.LogMessages b, string c, string d)
        {
            // GetLogMessage receives both c and d, so message types that read two parameters, such
            // as SQL_PARAMETERS, work only through this overload.
            log.Info((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c, d));
        }

        /// <summary>
        /// Logs an exception with Error level.
        /// </summary>
        /// <param name="a">The class name
        /// </param>
        /// <param name="b">The exception
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Error(string a, System.Exception b)
        {
            // The exception goes to log4net as a separate argument, so the layout renders its
            // details and stack trace after the message.
            log.Error((a + EncryptedStrings.Get(28634)), b);
        }

        /// <summary>
        /// Logs the message with Error level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Error(string a, string b)
        {
            log.Error(a + EncryptedStrings.Get(28634) + b);
        }

        /// <summary>
        /// Logs the message with Error level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Error(string a, Melvemex.Logger.LogMessages b, string c)
        {
            // Outside SQL_STRING, c is written as it is, without going through GetLogMessage.
            if (b == Melvemex.Logger.LogMessages.SQL_STRING)
                log.Error(a + EncryptedStrings.Get(28634) + GetLogMessage(Melvemex.Logger.LogMessages.SQL_STRING, c.Replace(Environment.NewLine, EncryptedStrings.Get(82700))));
            else
                log.Error(a + EncryptedStrings.Get(28634) + c);
        }

        /// <summary>
        /// Logs a fatal message.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Fatal(string a, Melvemex.Logger.LogMessages b, string c)
        {
            log.Fatal((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c));
        }

        /// <summary>
        /// Logs the exception using fatal error level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        /// <param name="d">The exception
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Fatal(string a, Melvemex.Logger.LogMessages b, string c, System.Exception d)
        {
            log.Fatal((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c), d);
        }

        /// <summary>
        /// Logs an exception with Fatal level.
        /// </summary>
        /// <param name="a">The class name
        /// </param>
        /// <param name="b">The exception
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Fatal(string a, System.Exception b)
        {
            log.Fatal((a + EncryptedStrings.Get(28634)), b);
        }

        /// <summary>
        /// Gets the current log level of the logger.
        /// </summary>
        /// <param name="a">The log level.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetLevel(out Melvemex.Logger.Level a)
        {
            // The cast assumes the default hierarchy repository, which is the one Initialize sets
            // up.
            a = ConvertLevel(((log4net.Repository.Hierarchy.Logger)log.Logger).Level);
        }

        /// <summary>
        /// Logs the message with Debug level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Debug(string a, Melvemex.Logger.LogMessages b, string c)
        {
            log.Debug((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c));
        }

        /// <summary>
        /// Logs the message with Debug level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Debug(string a, string b)
        {
            log.Debug(a + EncryptedStrings.Get(28634) + b);
        }

        /// <summary>
        /// Reconfigures the logger with a new log file and log level.
        /// </summary>
        /// <param name="a">The log file path.
        /// </param>
        /// <param name="b">The log level.
        /// </param>
        /// <exception cref="System.ArgumentNullException">a</exception>
        /// <exception cref="System.ArgumentException">a</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Configure(string a, Melvemex.Logger.Level b)
        {
            // Null, empty and whitespace-only paths are all rejected before any state changes.
            if (string.IsNullOrWhiteSpace(a))
            {
                throw new ArgumentNullException(EncryptedStrings.Get(82700));
            } 
                
            // Only rooted paths are accepted, so the file location never depends on the process's
            // current directory.
            if (!System.IO.Path.IsPathRooted(a))
            {
                throw new System.ArgumentException(EncryptedStrings.Get(82700));
            }
                
            // Without Reset, the Initialize call below would return early and the new file name
            // would never reach an appender.
            Reset();
                
            // SetLevel goes through the existing log field, so an earlier Initialize (done in the
            // constructor) must already have set it. The level it stores is also what Initialize
            // then copies onto the root logger.
            SetLevel(b);
                
            // The file name has to be stored before Initialize, because the new appender reads it
            // through GetLogFilename.
            SetLogFilename(a);
                
            Initialize();
        }

        /// <summary>
        /// Sets the LOG level.
        /// </summary>
        /// <param name="a">The log level.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLevel(Melvemex.Logger.Level a)
        {
            // The logger's own level is changed, not the root's. Logging through this logger
            // follows the new level right away.
            log4net.Core.Level b = ConvertLevel(a);

            ((log4net.Repository.Hierarchy.Logger)log.Logger).Level = b;

            Level = a;
        }

        /// <summary>
        /// Logs the message with Warn level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Warn(string a, string b)
        {
            log.Warn(a + EncryptedStrings.Get(28634) + b);
        }

        /// <summary>
        /// Logs the message with Warn level.
        /// </summary>
        /// <param name="a">The log message
        /// </param>
        /// <param name="b">The log message type
        /// </param>
        /// <param name="c">The class name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Warn(string a, Melvemex.Logger.LogMessages b, string c)
        {
            // As in Error, only SQL_STRING is reformatted. Other types write c directly.
            if (b == Melvemex.Logger.LogMessages.SQL_STRING)
                log.Warn(a + EncryptedStrings.Get(28634) + GetLogMessage(Melvemex.Logger.LogMessages.SQL_STRING, c.Replace(Environment.NewLine, EncryptedStrings.Get(82700))));
            else
                log.Warn(a + EncryptedStrings.Get(28634) + c);
        }

        /// <summary>
        /// Marks the logger as not configured so that it is set up again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Reset()
        {
            isConfigured = false;
        }

        /// <summary>
        /// Reads the log level from the configuration file and applies it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadLevelFromConfiguration()
        {
            // A missing or empty setting leaves the current level unchanged. Text that matches no
            // known level becomes All.
            string b = GetConfigurationValue(EncryptedStrings.Get(82726));
            
            if (!string.IsNullOrEmpty(b))
            {
                Melvemex.Logger.Level a = ConvertLevel(b);
            
                SetLevel(a);
            }
        }

        /// <summary>
        /// Initializes the log4net and configures it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Initialize()
        {
            // Setup runs once. Later calls return at once until Reset clears the flag. That is why
            // a new file or level reaches log4net only through Reset followed by Initialize.
            if (isConfigured)
            {
                return;
            }

                var layout = new log4net.Layout.PatternLayout();

                layout.ConversionPattern = EncryptedStrings.Get(82746);

                // The conversion pattern takes effect only once the layout is activated, and this
                // has to happen before the layout is given to the appender.
                layout.ActivateOptions();

                var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();

                var appender = new log4net.Appender.RollingFileAppender();
                appender.Layout = layout;
                appender.AppendToFile = true;
                // Composite rolls the file both when the date pattern changes and when the size
                // limit is reached.
                appender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Composite;
                // At most 14 rolled files are kept. Older backups are deleted as new ones are
                // created.
                appender.MaxSizeRollBackups = 14;
                appender.MaximumFileSize = EncryptedStrings.Get(82846);
                appender.DatePattern = EncryptedStrings.Get(82866);
                // The file being written always keeps the configured name. Only the rolled copies
                // get a suffix.
                appender.StaticLogFileName = true;
                appender.File = GetLogFilename();
                // The roll suffix goes before the extension, so a rolled file keeps its extension
                // and still opens as a log file.
                appender.PreserveLogFileNameExtension = true;
                // The file is opened and closed around each write rather than held open. Other
                // processes can then open it between writes, at the cost of slower logging.
                appender.LockingModel = new log4net.Appender.FileAppender.MinimalLock();

                // log4net applies the property values above only when ActivateOptions is called,
                // so it must come after every setter and before the appender is attached.
                appender.ActivateOptions();

                if (ownAppender != null)
                {
                    hierarchy.Root.RemoveAppender(ownAppender);
                    ownAppender.Close();
                }
                hierarchy.Root.AddAppender(appender);
                ownAppender = appender;

                // The root level comes from the static Level, so callers must set Level before
                // Initialize runs for it to take effect.
                hierarchy.Root.Level = ConvertLevel(Level);

                // Marking the repository as configured keeps log4net from treating it as
                // unconfigured when loggers are requested.
                hierarchy.Configured = true;

                // The logger is fetched after the root is set up. Its name comes from Type, which
                // the constructor sets to object.
                log = log4net.LogManager.GetLogger(Type);

                ((log4net.Repository.Hierarchy.Logger)log.Logger).Level = hierarchy.Root.Level;

                // The flag is set last. If any earlier step throws, the next Initialize call tries
                // the whole setup again.
                isConfigured = true;
        }

        /// <summary>
        /// Converts Melvemex.Logger.Level to log4net.Core.Level.
        /// </summary>
        /// <param name="a">The Melvemex.Logger.Level.
        /// </param>
        /// <returns>The log4net.Core.Level.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static log4net.Core.Level ConvertLevel(Melvemex.Logger.Level a)
        {
            if (a == Melvemex.Logger.Level.Debug)
            {
                return log4net.Core.Level.Debug;
            }

            if (a == Melvemex.Logger.Level.Info)
            {
                return log4net.Core.Level.Info;
            }

            if (a == Melvemex.Logger.Level.Error)
            {
                return log4net.Core.Level.Error;
            }

            if (a == Melvemex.Logger.Level.Fatal)
            {
                return log4net.Core.Level.Fatal;
            }

            // Any value not mapped above becomes All, so every message is logged.
            return log4net.Core.Level.All;
        }

        /// <summary>
        /// Converts a string to Melvemex.Logger.Level.
        /// </summary>
        /// <param name="a">The log level as string.
        /// </param>
        /// <returns>The log level.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Melvemex.Logger.Level ConvertLevel(string a)
        {
            // The comparison is ordinal and case-sensitive. Any other spelling falls through to
            // All.
            if (a == EncryptedStrings.Get(82878))
            {
                return Melvemex.Logger.Level.Debug;
            }

            if (a == EncryptedStrings.Get(82892))
            {
                return Melvemex.Logger.Level.Info;
            }

            if (a == EncryptedStrings.Get(82904))
            {
                return Melvemex.Logger.Level.Error;
            }

            if (a == EncryptedStrings.Get(82918))
            {
                return Melvemex.Logger.Level.Fatal;
            }

            return Melvemex.Logger.Level.All;
        }

        /// <summary>
        /// Converts log4net.Core.Level to Melvemex.Logger.Level.
        /// </summary>
        /// <param name="a">The log4net.Core.Level.
        /// </param>
        /// <returns>The Melvemex.Logger.Level
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Melvemex.Logger.Level ConvertLevel(log4net.Core.Level a)
        {
            if (a == log4net.Core.Level.Debug)
            {
                return Melvemex.Logger.Level.Debug;
            }

            if (a == log4net.Core.Level.Info)
            {
                return Melvemex.Logger.Level.Info;
            }

            if (a == log4net.Core.Level.Error)
            {
                return Melvemex.Logger.Level.Error;
            }

            if (a == log4net.Core.Level.Fatal)
            {
                return Melvemex.Logger.Level.Fatal;
            }

            // Any log4net level not listed here, such as Warn, is reported as All.
            return Melvemex.Logger.Level.All;
        }

        /// <summary>
        /// Gets the log message.
        /// </summary>
        /// <param name="a">The log message.
        /// </param>
        /// <param name="additionalParameters">Additional parameters in the message.
        /// </param>
        /// <returns>The log message.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetLogMessage(Melvemex.Logger.LogMessages a, params string[] additionalParameters)
        {
            // The number of parameters must match what each message type reads. FINISH_EXECUTING
            // needs one and SQL_PARAMETERS needs two; with fewer, an IndexOutOfRangeException is
            // thrown.
            switch (a)
            {
                case Melvemex.Logger.LogMessages.FINISH_EXECUTING:
                    return string.Format(EncryptedStrings.Get(82932), additionalParameters[0]);

                case Melvemex.Logger.LogMessages.START_EXECUTING:
                    return string.Format(EncryptedStrings.Get(82980), additionalParameters[0]);

                case Melvemex.Logger.LogMessages.SQL_STRING:
                    return string.Format(EncryptedStrings.Get(83022), additionalParameters[0]);

                case Melvemex.Logger.LogMessages.SQL_PARAMETERS:
                    return string.Format(EncryptedStrings.Get(83106), additionalParameters[0], additionalParameters[1]);

                case Melvemex.Logger.LogMessages.FATAL:
                    return string.Format(EncryptedStrings.Get(83148), additionalParameters[0]);
            }

            // Message types not listed above produce an empty string, so only the prefix is
            // logged.
            return string.Empty;
        }

        /// <summary>
        /// Gets the value of the correspondent key from the configuration file.
        /// </summary>
        /// <param name="a">The value of the key contained in the configuration file.
        /// </param>
        /// <returns>The string configuration value.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetConfigurationValue(string a)
        {
            // AppSettings returns null for a missing key. That null is passed back so callers can
            // tell a missing key from a stored value.
            var area = ConfigurationManager.AppSettings[a];
            
            if (area == null)
            {
                return null;
            }
            
                // With no arguments, Format still parses the value as a format string. Literal
                // braces must be written doubled, as {{ and }}, or a FormatException is thrown.
                return string.Format(area);
        }

        /// <summary>
        /// Logs the message with Debug level; the details go to the message text as its second
        /// parameter, as the four-argument Info does.
        /// </summary>
        public void Debug(string a, Melvemex.Logger.LogMessages b, string c, string d)
        {
            log.Debug((a + EncryptedStrings.Get(28634)) + GetLogMessage(b, c, d));
        }

        /// <summary>
        /// Sets the level; the source only names the caller, all instances share one logger.
        /// </summary>
        public void SetLevel(string a, Melvemex.Logger.Level b)
        {
            SetLevel(b);
        }
    }
}
