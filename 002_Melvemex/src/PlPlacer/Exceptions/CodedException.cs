/*
 * Defines an exception that stores an integer code alongside the usual message and optional inner
 * exception, and exposes that code read-only through Code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace PlPlacer.Exceptions
{
    public class CodedException : Exception
    {
        /// <summary>
        /// Set by either public constructor and read only through Code.
        /// </summary>
        private readonly int _code;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CodedException(int code, string message) : this(code, message, null)
        {
            _code = code;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CodedException(int code, string message, Exception innerException) : base(message, innerException)
        {
            _code = code;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CodedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public int Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _code;
            }
        }
    }
}
