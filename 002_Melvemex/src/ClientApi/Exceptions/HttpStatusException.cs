/*
 * Exception for the client API that carries an HTTP status code. Its Title and Description return
 * fixed strings, whatever the status or message. Only the two constructors that take a status code
 * set it. The other constructors leave it at default(HttpStatusCode), whose numeric value is 0.
 */
using System;




using System.Net;

using System.Runtime.Serialization;

using System.Runtime.CompilerServices;

namespace ClientApi.Exceptions
{
    public class HttpStatusException : Exception
    {
        /// <summary>
        /// Read-only after construction and exposed through StatusCode.
        /// </summary>
        private readonly HttpStatusCode _statusCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpStatusException()
            : base() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpStatusException(string message, HttpStatusCode statusCode)
            : base(message)
        {
            _statusCode = statusCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpStatusException(string message, Exception innerException)
            : base(message, innerException) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpStatusException(string message, HttpStatusCode statusCode, Exception innerException)
            : base(message, innerException)
        {
            _statusCode = statusCode;
        }

        /// <summary>
        /// Nothing is read from info for _statusCode, so it stays at its default here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected HttpStatusException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Every instance returns the same constant; the status code and the message play no part.
        /// </summary>
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "actorYungEn1";
            }
        }
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "actorYungChen1";
            }
        }
        public HttpStatusCode StatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _statusCode;
            }
        }
    }
}
