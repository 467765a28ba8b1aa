namespace ObjectHelpers
{
    /// <summary>
    /// Extension for turning possibly-null values into display text.
    /// </summary>
    public static class ObjectExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToStringOrEmpty(this object obj)
        {
            // A null value becomes "" rather than throwing NullReferenceException.
            string toString = (obj ?? string.Empty).ToString();
            return toString;
        }

    }
}
