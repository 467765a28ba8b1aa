/*
 * Sorts exceptions from HTTP and service calls into proxy-related failures and rethrows them as
 * WebProxyException. It also sets credentials on the process-wide default proxy. DetectProxyError
 * first looks for an existing WebProxyException in the inner-exception chain. If none is found,
 * GetProxyErrorType strips wrapper exceptions and tests for proxy authentication, then a refused
 * connection, then an unreachable network. Those checks read HttpException codes, WebException
 * status or responses, and the SocketException beneath them. The unreachable check also asks
 * WinINet whether the machine is online. The methods keep no state, and one shared instance is
 * exposed through Instance.
 */
namespace PlPlacer.Network
{
#region using

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System;
using System.Security;
using System.Net;
using System.Net.Sockets;
using System.Net.Http;
using System.ServiceModel;
using System.Web;
using PlPlacer.WebProxy;

#endregion

public sealed class WebProxyHelper
{

    /// <summary>
    /// Created during type initialization, so Instance returns this same object on every call.
    /// </summary>
    private static readonly WebProxyHelper instance = new WebProxyHelper();

#region Public Methods

    #region properties

    public static WebProxyHelper Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion

    /// ****************************************************************
    /// <summary>
    /// Detect Proxy Error
    /// </summary>
    /// <param name="exception">
    /// Thrown exception
    /// </param>
    ///
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetectProxyError(Exception exception)
    {

        var error = exception;

        // Follows InnerException links until it finds a WebProxyException or reaches the end of
        // the chain.
        while(error != null && !(error is WebProxyException))
        {
            error = error.InnerException;
        }

        if(error != null)
        {

            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so an error
            // that was already classified is not wrapped a second time.
            ExceptionDispatchInfo.Capture(error).Throw();
        }

        // The original exception is classified here, not error, because error is always null at
        // this point.
        var proxyError = GetProxyErrorType(exception);

        // When the type is None the method returns normally, and the caller stays responsible for
        // the original exception.
        if(proxyError != Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.None)
        {
            throw new WebProxyException(proxyError, exception);
        }

    }

    /// ****************************************************************
    /// <summary>
    /// Set Default Proxy Credentials
    /// </summary>
    /// <param name="user">
    /// Username
    /// </param>
    /// <param name="password">
    /// Password
    /// </param>
    ///
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetDefaultProxyCredentials(string user, SecureString password)
    {
        // Clearing first means a blank or whitespace user removes any credentials set earlier
        // instead of leaving them in place.
        WebRequest.DefaultWebProxy.Credentials = null;

        if(!string.IsNullOrWhiteSpace(user))
        {
            WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(user, password);
        }
    }

#endregion

#region Private Methods

    #region Exceptions

    /// ****************************************************************
    /// <summary>
    /// Unwrap Webexceptions from exception
    /// </summary>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static WebException GetWebException(Exception ex)
    {
        if(ex == null)
        {
            return null;
        }

        // Searches the chain depth-first and returns the first WebException, or null if the chain
        // has none.
        return (ex as WebException) ?? GetWebException(ex.InnerException);
    }

    #endregion

    /// ****************************************************************
    /// <summary>
    /// Check error to detect proxy problem
    /// </summary>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType GetProxyErrorType(Exception ex)
    {

        var errorType = Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.None;

        if(ex != null)
        {

            var innerException = ex;

            // Only one EndpointNotFoundException layer is removed. The loop below then strips
            // AggregateException layers through their first inner exception. For example,
            // EndpointNotFoundException → AggregateException → AggregateException → WebException
            // ends at the WebException.
            if(innerException as EndpointNotFoundException != null)
            {
                innerException = innerException.InnerException;
            }

            while(innerException as AggregateException != null)
            {
                innerException = innerException.InnerException;
            }

            // The order of the tests matters. Authentication goes first, so a 407 response wins.
            // The unreachable test goes last because it also returns true whenever the machine
            // reports no connection, whatever the exception is.
            if(IsProxyAuthenticationError(innerException))
            {

                errorType = Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ProxyAuthentication;
            }
            else if(IsConnectionRefused(innerException))
            {
                errorType = Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.ConnectionRefused;
            }
            else if(IsNetworkUnreachable(innerException))
            {
                errorType = Melvemex.Apps.HttpCommunication.WebProxy.WebProxyErrorType.NetworkUnreachable;
            }
        }

        return errorType;

    }

    #region InternetCheck

    /// ****************************************************************
    /// <summary>
    /// Check if we have an internet connection
    /// </summary>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool HasInternetConnection()
    {
        // The flags output is discarded, and only the returned bool is used.
        return InternetGetConnectedState(out var desc, 0);
    }

    [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
    private static extern bool InternetGetConnectedState(out int flags, int reserved);

    #endregion

    #region NetworkChecks

    /// ****************************************************************
    /// <summary>
    /// Check if Connection was refused
    /// </summary>
    /// <returns>
    /// True if connection was refused otherwise false.
    /// </returns>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsConnectionRefused(Exception ex)
    {

        // Accepts a WebException given directly or one wrapped once in an HttpRequestException.
        var webEx = ((ex as HttpRequestException)?.InnerException as WebException) ?? ex as WebException;

        // Only matches when the SocketException is the direct inner exception of that
        // WebException; a null webEx gives false.
        return ((webEx?.InnerException as SocketException)?.SocketErrorCode == SocketError.ConnectionRefused);
    }

    /// ****************************************************************
    /// <summary>
    /// Check for Network Unreachable
    /// </summary>
    /// <returns>
    /// True if network is unreachable otherwise false.
    /// </returns>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsNetworkUnreachable(Exception ex)
    {

        var webEx = ((ex as HttpRequestException)?.InnerException as WebException) ?? ex as WebException;

        // Returns true for a name-resolution failure, a closed connection or a socket
        // NetworkUnreachable code. Because of short-circuiting, the WinINet query runs only when
        // those tests fail, and it can make the result true even for a null exception when the
        // machine is offline.
        return (webEx?.Status == WebExceptionStatus.NameResolutionFailure || webEx?.Status == WebExceptionStatus.ConnectionClosed) || (((webEx as WebException)?.InnerException as SocketException)?.SocketErrorCode == SocketError.NetworkUnreachable || !HasInternetConnection());

    }

    /// ****************************************************************
    /// <summary>
    /// Check for proxy authentication error
    /// </summary>
    /// <returns>
    /// True if server responded with proxy authentication required otherwise false.
    /// </returns>
    /// ****************************************************************
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsProxyAuthenticationError(Exception ex)
    {

        var proxyAuthenticationError = false;

        if(ex as HttpException != null)
        {
            // For an HttpException, only its own HTTP code is compared with 407.
            if(((HttpException)ex).GetHttpCode() == (long)HttpStatusCode.ProxyAuthenticationRequired)
            {

                proxyAuthenticationError = true;
            }
        }
        else if(((GetWebException(ex)?.Response as HttpWebResponse)?.StatusCode
          == HttpStatusCode.ProxyAuthenticationRequired))
        {
            // Unlike the other checks, GetWebException searches the whole chain for a
            // WebException. The result is true when that exception's response is an
            // HttpWebResponse with status 407.
            proxyAuthenticationError = true;
        }

        return proxyAuthenticationError;

    }

    #endregion

#endregion Private Methods

}
}
