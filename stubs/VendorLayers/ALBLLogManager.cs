// Stand-in for the vendor log manager (ALBLLogManager, not served; outside code that can't be had): its log
// instance, as the MiriNor session logger calls it. Messages go to the project's shared log
// (Melvemex.Core.Runtime.Log) under the source name "ALBLLogManager".
namespace ALBLLogManager
{
    public interface ILog
    {
        /// <summary>An information line meant for every session log (here: the shared log's info level).</summary>
        void InfoAlways(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);
    }

    /// <summary>Hands out the one log instance of the process.</summary>
    public class LogSingleton
    {
        private static readonly ILog Shared = new SharedLog();

        public ILog Instance
        {
            get { return Shared; }
        }

        private sealed class SharedLog : ILog
        {
            private const string Source = "ALBLLogManager";

            public void InfoAlways(string message) { Melvemex.Core.Runtime.Log.Info(Source, message); }
            public void Info(string message) { Melvemex.Core.Runtime.Log.Info(Source, message); }
            public void Warning(string message) { Melvemex.Core.Runtime.Log.Warn(Source, message); }
            public void Error(string message) { Melvemex.Core.Runtime.Log.Error(Source, message); }
        }
    }
}
