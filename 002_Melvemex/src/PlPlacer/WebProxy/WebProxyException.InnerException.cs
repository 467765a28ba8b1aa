using System;
using System.Runtime.CompilerServices;
using Melvemex.Apps.HttpCommunication.WebProxy;

namespace PlPlacer.WebProxy
{
    public partial class WebProxyException
    {
        /// <summary>
        /// The message is the detailed text for the error type; the cause, if any, becomes the inner
        /// exception (the constructor WebProxyHelper.HandleException and Network.WebProxyHelper throw with).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebProxyException(WebProxyErrorType errorType, Exception innerException)
            : base(GetDetailedMessage(errorType), innerException)
        {
            this.errorType = errorType;
        }
    }
}
