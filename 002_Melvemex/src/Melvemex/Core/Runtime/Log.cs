/*
 * Routes every log call through one shared ILogger. If no logger has been set by the first time
 * Instance is read, it builds a Log4NetLogger. SetInstance swaps in a different logger, and later
 * calls use that one. A logger set before the first read means the default is never built.
 * InfoWithParameters checks its input, appends name/value pairs to the message, then hands the
 * result to Info.
 */
using System;

namespace Melvemex.Core.Runtime {
    public static class Log {
        static Log() {
            // Created in the static constructor, so the lock object exists before any thread can
            // reach a lock on it.
            SyncRoot = new object();
        }

        private static object SyncRoot;
        /// <summary>
        /// Volatile, so the unlocked null check in the getter sees a reference that another thread
        /// has fully published.
        /// </summary>
        private static volatile ILogger instance;

        public static ILogger Instance {
            get {
                // Double-checked: the outer test skips the lock once a logger exists. The inner
                // test stops two racing threads from each building a default logger.
                if (instance == null) {
                    lock (SyncRoot) {
                        if (instance == null) {
                            instance = new MelvemexALClassLibrary.Logger.Log4NetLogger();
                        }
                    }
                }

                return instance;
            }
            // Private, so only SetInstance reaches it, after its null check. The lock orders a
            // swap against a concurrent lazy creation.
            private set {
                lock (SyncRoot) {
                    instance = value;
                }
            }
        }

        public static void SetInstance(ILogger logger) {
            if (logger == null) {
                throw new ArgumentNullException(Strings.Table.Get(38068));
            }

            Instance = logger;
        }
        
        /// <summary>
        /// Each overload below forwards its arguments unchanged to Instance, so any of them can
        /// trigger the lazy default.
        /// </summary>
        public static void Debug(string source, string message) {
            Instance.Debug(source, message);
        }
        
        public static void Debug(string source, Melvemex.Logger.LogMessages messageId, string message) {
            Instance.Debug(source, messageId, message);
        }

        public static void Debug(string source, Melvemex.Logger.LogMessages messageId, string message, string details) {
            Instance.Debug(source, messageId, message, details);
        }

        public static void Error(string source, Exception exception) {
            Instance.Error(source, exception);
        }

        public static void Error(string source, Melvemex.Logger.LogMessages messageId, string message) {
            Instance.Error(source, messageId, message);
        }

        public static void Error(string source, string message) {
            Instance.Error(source, message);
        }

        public static void Fatal(string source, Melvemex.Logger.LogMessages messageId, string message) {
            Instance.Fatal(source, messageId, message);
        }

        public static void Fatal(string source, Melvemex.Logger.LogMessages messageId, string message, Exception exception) {
            Instance.Fatal(source, messageId, message, exception);
        }

        public static void Fatal(string source, Exception exception) {
            Instance.Fatal(source, exception);
        }

        public static void GetLevel(out Melvemex.Logger.Level level) {
            Instance.GetLevel(out level);
        }

        public static void Info(string source, Melvemex.Logger.LogMessages messageId, string message) {
            Instance.Info(source, messageId, message);
        }

        public static void Info(string source, string message) {
            Instance.Info(source, message);
        }

        public static void SetLevel(string source, Melvemex.Logger.Level level) {
            Instance.SetLevel(source, level);
        }

        public static void InfoWithParameters(
            string source, Melvemex.Logger.LogMessages messageId, string message, params object[] parameters
        ) {
            // Enum.IsDefined rejects an integer cast to LogMessages that names no declared member.
            if (false == Enum.IsDefined(typeof(Melvemex.Logger.LogMessages), messageId)) {
                throw new ArgumentOutOfRangeException(Strings.Table.Get(83200));
            }

            // An empty array throws ArgumentNullException here, the same as a null one.
            if (parameters == null || parameters.Length == 0) {
                throw new ArgumentNullException(Strings.Table.Get(81912));
            }

            // Parameters come as alternating name/value pairs. An odd count such as 3 would leave
            // the last name without a value.
            if (parameters.Length % 2 != 0) {
                throw new ArgumentException(Strings.Table.Get(81912));
            }

            // A null message starts the text as empty rather than throwing.
            var builder = new System.Text.StringBuilder(message ?? string.Empty);

            builder.Append(Strings.Table.Get(5490));

            // For ("a", 1, "b", 2) the loop runs at i = 0 and i = 2, formatting "a" with 1, then
            // "b" with 2.
            for (int i = 0; i < parameters.Length; i += 2) {
                builder.AppendFormat(Strings.Table.Get(83226), parameters[i], parameters[i + 1]);
            }

            string logmsg = builder.ToString();
            // Goes through Info, so the text reaches the current Instance with the caller's
            // messageId.
            Info(source, messageId, logmsg);
        }

        public static void SetLevel(Melvemex.Logger.Level level) {
            Instance.SetLevel(level);
        }

        public static void Warn(string source, Melvemex.Logger.LogMessages messageId, string message) {
            Instance.Warn(source, messageId, message);
        }

        public static void Warn(string source, string message) {
            Instance.Warn(source, message);
        }
    }
}
