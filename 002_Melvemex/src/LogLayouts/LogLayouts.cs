using System.IO;
using log4net.Core;

namespace LogLayouts
{
    [TypeConverters.JNLFFDGECNIKLFDDENDCGHAMAOHKHGHEEEIE(typeof(RawLayoutConverter))]
    public interface IRawLayout
    {
        /// <summary>
        /// This layout returns an object, while ILayout writes text to a TextWriter.
        /// </summary>
        object Format(LoggingEvent loggingEvent);
    }

    public interface ILayout
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);

        string ContentType { get; }

        string Header { get; }

        string Footer { get; }

        /// <summary>
        /// This flag tells the appender whether the layout prints the exception itself or leaves it
        /// to the appender.
        /// </summary>
        bool IgnoresException { get; }
    }
}
