using NLog;

namespace AutoroutingManagement
{
    /// <summary>The trace categories the autorouting services are registered under.</summary>
    public static class UserTraceManager
    {
        public enum UserTraces
        {
            AutoroutingManager = 1
        }

        /// <summary>Writes to the logger's trace that the service is traced under the category.</summary>
        public static void RegisterTrace(this ILogger logger, object service, int traceCategory)
        {
            logger.Trace("{0} traced under {1}", service.GetType().FullName, (UserTraces)traceCategory);
        }
    }
}
