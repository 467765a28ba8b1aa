using ArgumentGuard = ArgumentGuards.Guard;

namespace PlPlacer.Diagnostics
{
    /// <summary>
    /// The checks ResourceFileSystem and SharedParameterTools make; each is the check of
    /// ArgumentGuards.Guard (same exceptions, same messages), False being its True negated.
    /// </summary>
    internal static class Check
    {
#pragma warning disable CS0618 // the guard marks its message-less checks obsolete; these callers have no other
        public static void NotNull(object value)
        {
            ArgumentGuard.NotNull(value);
        }

        public static void True(bool value)
        {
            ArgumentGuard.True(value);
        }

        public static void False(bool value)
        {
            ArgumentGuard.True(!value);
        }
#pragma warning restore CS0618

        public static void NotNull(object value, string paramName)
        {
            ArgumentGuard.NotNull(value, paramName);
        }

        public static void NotNullOrEmpty(string value)
        {
            ArgumentGuard.NotNullOrEmpty(value, string.Empty);
        }
    }
}
