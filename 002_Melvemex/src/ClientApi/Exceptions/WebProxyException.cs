/*
 * Exception that describes a proxy failure by its WebProxyErrorType and picks text by switching on
 * that type. Title and the private GetMessage group the cases the same way. ConnectionRefused and
 * ProxyServerRequired share one string, NetworkUnreachable and ProxyAuthentication each get their
 * own, and any other value falls to a default.
 */
using System;
using System.Runtime.CompilerServices;
using Melvemex.Apps.HttpCommunication.WebProxy;
using System.Runtime.Serialization;

namespace ClientApi.Exceptions
{
    public partial class WebProxyException : Exception
    {
        private readonly WebProxyErrorType _errorType;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebProxyException(WebProxyErrorType errorType) : this(errorType, null) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebProxyException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Two labels on one return give both error types the same title; a new enum member
                // lands in the default branch until it gets its own case.
                switch (ErrorType)
                {
                    case WebProxyErrorType.ConnectionRefused:
                    case WebProxyErrorType.ProxyServerRequired:
                        return "ipone10_br2-H3";
                    case WebProxyErrorType.NetworkUnreachable:
                        return  "ipone10_br2";
                    case WebProxyErrorType.ProxyAuthentication:
                        return  "ipone10_br4";
                    default:
                        return  "apple-pay";
                }
            }
        }
        public WebProxyErrorType ErrorType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _errorType;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMessage(WebProxyErrorType errorType)
        {
            switch (errorType)
            {
                case WebProxyErrorType.ConnectionRefused:
                case WebProxyErrorType.ProxyServerRequired:
                    return "ipone10_br3";
                case WebProxyErrorType.NetworkUnreachable:
                    return "ipone10_br1";
                case WebProxyErrorType.ProxyAuthentication:
                    return "ipone10_br5";
                default:
                    return "samsung_s11+";
            }
        }
    }
}
