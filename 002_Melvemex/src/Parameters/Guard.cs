namespace Parameters;

/// <summary>
/// The checks SharedParameterDefinition makes on its state as Guard.Assert; each is the check of
/// Validation.Guard (a failed one throws).
/// </summary>
internal static class Guard
{
    internal static class Assert
    {
        public static void True(bool value)
        {
            Validation.Guard.True(value);
        }

        public static void False(bool value)
        {
            Validation.Guard.True(!value);
        }

        public static void NotNull(object value, string name)
        {
            Validation.Guard.NotNull(value, name);
        }
    }
}
