using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ClientApi.Exceptions
{
    /// <summary>
    /// The service answered 503 (Service Unavailable); RequestUri is the address that was called.
    /// </summary>
    public class ServiceUnavailableException : Exception
    {
        private readonly string _requestUri;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceUnavailableException(string message, string requestUri)
            : base(message)
        {
            _requestUri = requestUri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ServiceUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public string RequestUri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _requestUri;
            }
        }
    }
}
