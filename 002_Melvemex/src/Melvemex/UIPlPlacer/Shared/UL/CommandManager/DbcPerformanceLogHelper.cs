using System.Diagnostics;

namespace Melvemex.UIPlPlacer.Shared.UL.CommandManager
{
    /// <summary>Performance tracing of the client's view models.</summary>
    public static class DbcPerformanceLogHelper
    {
        /// <summary>Writes the constructor that called it (its type and name) to the debug log.</summary>
        public static void TraceConstructorCall()
        {
            var method = new StackFrame(1, false).GetMethod();
            Melvemex.Core.Runtime.Log.Debug(typeof(DbcPerformanceLogHelper).Name, $"{method?.DeclaringType?.FullName}.{method?.Name}");
        }
    }
}
