/*
 * Holds two unrelated networking helpers. ProxyException records a WebProxyErrorType and turns it
 * into a user-facing text taken from string providers. ExceptionLoggingHandler sits in an
 * HttpClient handler chain, passes each request unchanged to the inner handler and logs any
 * exception from that send through ErrorLogger before rethrowing it. Both classes call
 * AssemblyGuard.Instance.Verify() in their constructors.
 */
namespace BrarivoPlPlacer.Networking
{
    public class ProxyException : System.Exception
    {
        // Fields
        private readonly Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType errorKind;

        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected ProxyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            AssemblyGuard.Instance.Verify();
        }

        // Properties
        public string UserMessage
        {
            get
            {
                // Each of the three listed error kinds gets its own ResourceStrings entry. Any
                // other enum value, including values not named here, falls through to a single
                // EncodedStrings entry, so the getter never returns from outside these four
                // lookups.
                switch (ErrorKind)
                {
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ConnectionRefused:
                        return ResourceStrings.Provider.GetString(1464860675);
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.NetworkUnreachable:
                        return ResourceStrings.Provider.GetString(1464860677);
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ProxyAuthentication:
                        return ResourceStrings.Provider.GetString(1464860673);
                    default:
                        return EncodedStrings.Provider.GetString(206066);
                }
            }
        }

        public Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType ErrorKind { get { return errorKind; } }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetErrorDescription(Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType kind)
        {
            // Uses the same three-way split as UserMessage but with its own set of resource ids,
            // with another EncodedStrings entry as the fallback for every unlisted kind.
            switch (kind)
            {
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ConnectionRefused:
                    return ResourceStrings.Provider.GetString(1464860676);
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.NetworkUnreachable:
                    return ResourceStrings.Provider.GetString(1464860678);
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ProxyAuthentication:
                    return ResourceStrings.Provider.GetString(1464860674);
                default:
                    return EncodedStrings.Provider.GetString(206138);
            }
        }
    }

    public class ExceptionLoggingHandler : System.Net.Http.DelegatingHandler
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExceptionLoggingHandler(System.Net.Http.HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            AssemblyGuard.Instance.Verify();
        }

        // Methods
        protected override async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                // The await has to sit inside the try. Returning the task without awaiting it
                // would let faults from the asynchronous send, including cancellation exceptions,
                // skip the catch. A response with an error status code comes back as a normal
                // result, so it is not logged here.
                return await base.SendAsync(request, cancellationToken);
            }
            catch (System.Exception ex)
            {
                ErrorLogger.GetInstance().LogException(ex);
                // A bare throw rethrows the same exception with its original stack trace. Callers
                // see exactly what they would see without this handler, and the log entry is the
                // only side effect.
                throw;
            }
        }
    }
}
