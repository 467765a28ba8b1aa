/*
 * Declares a logger repository contract built on log4net types. A named repository exposes
 * renderer, plugin and level maps, a threshold, logger lookup, appenders and properties. It also
 * declares shutdown and reset calls, configuration state and messages, and events for shutdown,
 * configuration reset and configuration change.
 */
using log4net.Appender;

using log4net.Core;

using log4net.ObjectRenderer;

using Melvemex.PlPlacer.Logging.Plugin;
using log4net.Plugin;

using System;
using System.Collections;

namespace Melvemex.PlPlacer.Logging.Repository
{
    /// <summary>
    /// All three repository delegates share the same (object sender, EventArgs e) shape.
    /// </summary>
    public delegate void LoggerRepositoryConfigurationChangedEventHandler(object sender, EventArgs e);

    public delegate void LoggerRepositoryConfigurationResetEventHandler(object sender, EventArgs e);

    public delegate void LoggerRepositoryShutdownEventHandler(object sender, EventArgs e);

    public interface ILoggerRepository
    {
        string Name { get; set; }

        RendererMap GetRendererMap();

        /// <summary>
        /// PluginMap comes from log4net.Plugin.
        /// </summary>
        PluginMap GetPluginMap();

        LevelMap GetLevelMap();

        /// <summary>
        /// The threshold is read and written through a method pair, while Name is a read-write
        /// property.
        /// </summary>
        log4net.Core.Level GetThreshold();

        void SetThreshold(log4net.Core.Level value);

        /// <summary>
        /// Exists returns an ILogger rather than a bool.
        /// </summary>
        ILogger Exists(string loggerName);

        ILogger[] GetCurrentLoggers();

        ILogger GetLogger(string loggerName);

        void Shutdown();

        void ResetConfiguration();

        void Log(log4net.Core.LoggingEvent log);

        bool GetConfigured();

        void SetConfigured(bool value);

        ICollection GetConfigurationMessages();

        void SetConfigurationMessages(ICollection value);

        event LoggerRepositoryShutdownEventHandler ShutdownEvent;

        event LoggerRepositoryConfigurationResetEventHandler ConfigurationReset;

        event LoggerRepositoryConfigurationChangedEventHandler ConfigurationChanged;

        log4net.Util.PropertiesDictionary Properties { get; }

        IAppender[] GetAppenders();
    }
}
