namespace LogFilters
{
    /// <summary>
    /// Next links filters into a chain, and Decide returns the log4net FilterDecision for each
    /// event.
    /// </summary>
    public interface ILogFilter : LogFiltering.ILogFilterBase
    {
        log4net.Filter.FilterDecision Decide(log4net.Core.LoggingEvent loggingEvent);

        ILogFilter Next { get; set; }
    }
}
