/*
 * Log severity levels and log message kinds. Both are exposed to COM with fixed GUIDs, so COM
 * clients see the same type identity and the same numeric values as .NET callers.
 */
using System.Runtime.InteropServices;

namespace Melvemex.Logger
{
    [Guid("84F1AFAF-0137-4241-842E-4773A4BC4117")]
    [ComVisible(true)]
    public enum Level
    {
        Info = 0,
        Debug = 1,
        Error = 2,
        Fatal = 3,
        All = 4
    }

    [Guid("54403C8D-6928-4889-B768-43C6E7F06DE4")]
    [ComVisible(true)]
    public enum LogMessages
    {
        START_EXECUTING = 0,
        ERROR_FOUND = 1,
        FINISH_EXECUTING = 2,
        SQL_STRING = 3,
        SQL_PARAMETERS = 4,
        FATAL = 5
    }
}
