namespace LoggerFactories
{
    public interface ILoggerFactory
    {
        /// <summary>
        /// The wrapper string is passed along with the type when the logger is created.
        /// </summary>
        IFactoryLogger CreateLogger(LogSources.ILogSourceType type, string wrapper);
    }

    public delegate void LogEventHandler(object sender, LogEventArgs e);
}
