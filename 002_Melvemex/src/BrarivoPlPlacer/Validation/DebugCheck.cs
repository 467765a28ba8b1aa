using System.Diagnostics;

namespace BrarivoPlPlacer.Validation
{
    /// <summary>
    /// Early report of a failed expectation in debug builds only; Validations throws its own
    /// EDaltavoException right after, so release builds behave the same without it.
    /// </summary>
    internal static class DebugCheck
    {
        [Conditional("DEBUG")]
        public static void Assert(bool condition)
        {
            Debug.Assert(condition);
        }
    }
}
