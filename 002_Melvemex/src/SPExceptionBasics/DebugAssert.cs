using System;
using Newtonsoft.Json;

namespace SPExceptionBasics
{
    /// <summary>Debug-build assertion for the expectations of BadPractices, checked before each throws.</summary>
    public static class DebugAssert
    {
        public static void TRUE(bool condition) => System.Diagnostics.Debug.Assert(condition);
    }

    /// <summary>The rule for a valid number: one that is not negative.</summary>
    public sealed class NumberCheck
    {
        public static NumberCheck Default { get; } = new NumberCheck();

        public void Verify(int number)
        {
            if (number < 0)
                throw new ArgumentOutOfRangeException(nameof(number), number, "The number must not be negative.");
        }
    }

    /// <summary>Writes the variables of a violated expectation as indented JSON.</summary>
    public static class JsonDump
    {
        public static string Serialize(object value) => JsonConvert.SerializeObject(value, Formatting.Indented);
    }
}
