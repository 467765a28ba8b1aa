using log4net.Core;

namespace LogAppenders
{
    public interface IAppender
    {
        void Append(LoggingEvent loggingEvent);

        string Name { get; set; }

        void Close();
    }

    public interface IBulkAppender : IAppender
    {
        /// <summary>
        /// The bulk overload takes an array, so appenders can handle many events in one call.
        /// </summary>
        void Append(LoggingEvent[] loggingEvents);
    }
}
