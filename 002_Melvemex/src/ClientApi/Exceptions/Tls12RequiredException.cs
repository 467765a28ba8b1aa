using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ClientApi.Exceptions
{
    /// <summary>
    /// A request failed with a connection reset while TLS 1.2 is not enabled; the failure is the
    /// inner exception.
    /// </summary>
    public class Tls12RequiredException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tls12RequiredException(Exception innerException)
            : base("The connection was reset; TLS 1.2 is required but not enabled.", innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Tls12RequiredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
