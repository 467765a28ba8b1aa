/*
 * Static argument checks that throw when a precondition fails: a null reference, a null or
 * zero-length string, or a false condition. Each check returns without effect when its argument
 * passes, so callers go on only after every check at the top of a method succeeds.
 */
namespace Guarding
{
    using System;
    using System.Runtime.CompilerServices;

    internal static class Guard
    {
        /// <summary>
        /// Throws ArgumentNullException naming parameterName when argument is null; any non-null
        /// object passes, including an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ArgumentNotNull(object argument, string parameterName)
        {
            bool isNull = argument == null;
            if (isNull)
            {
                throw new ArgumentNullException(
                    parameterName,
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226904)
                );
            }
        }

        /// <summary>
        /// Same null test as the two-argument overload, but the exception carries an empty
        /// parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method will be removed. Please throw instead an exception with a proper message for the situation")]
        public static void ArgumentNotNull(object argument)
        {
            bool isNull = argument == null;
            if (isNull)
            {
                throw new ArgumentNullException(
                    string.Empty,
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226904)
                );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ArgumentNotNullOrEmpty(string argument, string parameterName)
        {
            // Null is tested first so that the Length read below never runs on a null reference;
            // null gives ArgumentNullException, while "" gives ArgumentException.
            bool isNull = argument == null;
            if (isNull)
            {
                throw new ArgumentNullException(
                    parameterName,
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226950)
                );
            }
            
            // Only zero length counts as empty; a whitespace string such as " " has length 1 and
            // passes.
            bool isEmpty = argument.Length == 0;
            if (isEmpty)
            {
                throw new ArgumentException(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227010)
                );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method will be removed. Please throw instead an exception with a proper message for the situation")]
        public static void True(bool value)
        {
            // A false value throws ArgumentException with no parameter name.
            bool isFalse = !value;
            if (isFalse)
            {
                throw new ArgumentException(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227072)
                );
            }
        }
    }
}
