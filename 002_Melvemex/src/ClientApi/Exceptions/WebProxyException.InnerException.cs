using System;
using System.Runtime.CompilerServices;
using Melvemex.Apps.HttpCommunication.WebProxy;

namespace ClientApi.Exceptions
{
    public partial class WebProxyException
    {
        /// <summary>
        /// The message is the one GetMessage picks for the error type; the cause, if any, becomes
        /// the inner exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebProxyException(WebProxyErrorType errorType, Exception innerException)
            : base(GetMessage(errorType), innerException)
        {
            _errorType = errorType;
        }
    }
}
