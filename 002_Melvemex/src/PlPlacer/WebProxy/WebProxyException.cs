/*
 * An exception that carries a WebProxyErrorType classification, which WebProxyHelper throws for
 * proxy and connection failures. LocalizedMessage maps the type to a short text taken from the
 * Localization resources. GetDetailedMessage maps the same three types to their "_Detailed"
 * resource variants. Both return the literal "UnhandledError" for None and for any other value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Melvemex.Apps.HttpCommunication.WebProxy;

namespace PlPlacer.WebProxy
{
    /// <summary>
    /// Fehlertyp(Exception), der auftritt, wenn ein Fehler im WebProxy auftritt.
    /// </summary>
    public partial class WebProxyException : Exception
    {
        /// <summary>
        /// The field is readonly. ErrorType and, through it, LocalizedMessage read it.
        /// </summary>
        private readonly WebProxyErrorType errorType;

        /// <summary>
        /// This is the serialization constructor, which runs when an instance is deserialized. It
        /// only passes its arguments to the base Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebProxyException(SerializationInfo info, StreamingContext context)
            : base((SerializationInfo)info, (StreamingContext)context)
        {
        }

        public string LocalizedMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // For example, ConnectionRefused yields the resource
                // WebProxyErrorType_ConnectionRefused, and ProxyAuthentication yields
                // WebProxyErrorType_ProxyAuthenticationRequired.
                switch (ErrorType)
                {
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ConnectionRefused:
                        return global::Localization.Resources.WebProxyErrorType_ConnectionRefused;
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.NetworkUnreachable:
                        return global::Localization.Resources.WebProxyErrorType_NetworkUnreachable;
                    case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ProxyAuthentication:
                        return global::Localization.Resources.WebProxyErrorType_ProxyAuthenticationRequired;
                    // This branch also covers WebProxyErrorType.None. The fallback text is not
                    // localized.
                    default:
                        return "UnhandledError";
                }
            }
        }

        public WebProxyErrorType ErrorType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return errorType;
            }
        }

        /// <summary>
        /// This lookup takes the type as a parameter instead of reading the field, so it uses no
        /// instance state. Its case list matches LocalizedMessage, so a new error type needs an
        /// entry in both switches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDetailedMessage(WebProxyErrorType errorType)
        {
            switch (errorType)
            {
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ConnectionRefused:
                    return global::Localization.Resources.WebProxyErrorType_ConnectionRefused_Detailed;
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.NetworkUnreachable:
                    return global::Localization.Resources.WebProxyErrorType_NetworkUnreachable_Detailed;
                case Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ProxyAuthentication:
                    return global::Localization.Resources.WebProxyErrorType_ProxyAuthenticationRequired_Detailed;
                default:
                    return "UnhandledError";
            }
        }
    }
}
