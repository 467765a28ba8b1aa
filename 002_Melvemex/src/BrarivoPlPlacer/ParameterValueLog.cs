using Melvemex.Core.Runtime;
using System;

namespace BrarivoPlPlacer
{
    /// <summary>
    /// Logs, before a parameter write, the storage type expected and the type of the value given,
    /// so that a failing cast in ParameterExtensions.SetValue can be traced (debug level).
    /// </summary>
    internal sealed class ParameterValueLog
    {
        private static readonly ParameterValueLog instance = new ParameterValueLog();

        private ParameterValueLog() { }

        public static ParameterValueLog Instance
        {
            get { return instance; }
        }

        public void LogTypes(Type expected, object value)
        {
            string given = value == null ? "null" : value.GetType().FullName;
            Log.Debug(nameof(ParameterValueLog), expected.FullName + " <- " + given);
        }
    }
}
