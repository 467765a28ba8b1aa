using System;
using System.Runtime.CompilerServices;
using ArgumentGuard = ArgumentGuards.Guard;

namespace Validation
{
    /// <summary>
    /// The argument checks as the callers of Validation.Guard name them; each one is the check of
    /// ArgumentGuards.Guard (same exceptions, same messages).
    /// </summary>
    internal static class Guard
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NotNull(object value, string paramName)
        {
            ArgumentGuard.NotNull(value, paramName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NotNull(object value)
        {
            ArgumentGuard.NotNull(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AgainstNull(object value)
        {
            ArgumentGuard.NotNull(value);
        }

        /// <summary>
        /// Rejects only the empty string; null is left to NotNull, which the callers run first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NotEmpty(string value)
        {
            if (value != null)
            {
                ArgumentGuard.NotNullOrEmpty(value, string.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void True(bool value)
        {
            ArgumentGuard.True(value);
        }
    }
}
