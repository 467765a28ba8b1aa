namespace LoggerFactories
{
    /// <summary>A logger the factory makes (no member of it is called in the tree).</summary>
    public interface IFactoryLogger
    {
    }

    /// <summary>What a LogEventHandler is raised with.</summary>
    public class LogEventArgs : System.EventArgs
    {
    }
}

namespace LogSources
{
    /// <summary>The type a logger is made for.</summary>
    public interface ILogSourceType
    {
    }
}
