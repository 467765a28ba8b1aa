/*
 * Exception for an error that a server reports, keeping the server's error text apart from the
 * exception message. Both public constructors end in the three-argument one, which stores the
 * text. Title and Description are fixed strings that depend on neither.
 */
using System;




using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

namespace ClientApi.Exceptions
{
    public class ServerErrorException : Exception
    {
        private readonly string _errorText;

        /// <summary>
        /// Chains with a null inner exception so the text is stored in a single place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServerErrorException(string message, string errorText)
            : this(message, errorText, null) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServerErrorException(string message, string errorText, Exception innerException)
            : base(message, innerException)
        {
            _errorText = errorText;
        }

        /// <summary>
        /// _errorText stays null here, since nothing is read from info for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ServerErrorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "android__br1";
            }
        }
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "android__br2";
            }
        }

        public string ErrorText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _errorText;
            }
        }
    }
}
