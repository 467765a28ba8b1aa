namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;

    /// <summary>
    /// Assertions on arguments and state; a failed one throws. The null, empty and true checks
    /// are those of Guarding.Guard.
    /// </summary>
    public static class NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL
    {
        /// <summary>The value must not be null.</summary>
        public static void NotNull(object value, string name = null)
        {
            Guarding.Guard.ArgumentNotNull(value, name ?? string.Empty);
        }

        /// <summary>The text must be neither null nor empty.</summary>
        public static void NotNullOrEmpty(string value)
        {
            Guarding.Guard.ArgumentNotNullOrEmpty(value, nameof(value));
        }

        public static void True(this bool condition)
        {
            Guarding.Guard.True(condition);
        }

        public static void False(this bool condition)
        {
            Guarding.Guard.True(!condition);
        }

        /// <summary>The actual count must be the expected one.</summary>
        public static void AreEqual(int expected, int actual)
        {
            if (expected != actual)
            {
                throw new ArgumentException(nameof(actual));
            }
        }

        /// <summary>The value must not be below the lower bound.</summary>
        public static void NotBelow(int lowerBound, int value)
        {
            if (value < lowerBound)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        /// <summary>The value must be below the (exclusive) upper bound, as an index into a count.</summary>
        public static void Below(int upperBound, int value)
        {
            if (value >= upperBound)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}
