/*
 * Sorts proxy-related HTTP failures, from either a response or a thrown exception, into
 * WebProxyErrorType values and raises them as WebProxyException. Exceptions are unwrapped through
 * endpoint, aggregate, HTTP-request and web-exception layers. Tests for proxy authentication, a
 * refused proxy connection and an unreachable network then run in that order. The class also sets
 * or clears credentials on the process-wide default web proxy, which the refusal check reads as
 * well.
 */
using Melvemex.Apps.HttpCommunication.WebProxy;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Web;
using HttpExceptions = ClientApi.Exceptions;

namespace ProxyHandling
{
	public sealed class WebProxyErrorHandler
	{
		private static readonly WebProxyErrorHandler instance = new WebProxyErrorHandler();

		public static WebProxyErrorHandler Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ThrowIfProxyError(HttpResponseMessage response)
		{
			// A response is only tested for status 407, which maps to ProxyServerRequired, while
			// the exception path maps 407 to ProxyAuthentication instead.
			WebProxyErrorType errorType = GetErrorType(response);
			if (errorType != WebProxyErrorType.None)
			{
				throw new HttpExceptions.WebProxyException(errorType);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ThrowIfProxyError(Exception exception, HttpRequestMessage request)
		{
			// If the chain already holds a WebProxyException, it is rethrown with its original
			// stack trace, so an error classified deeper in the call stack is not wrapped a second
			// time.
			Exception current = exception;
			while (current != null && !(current is HttpExceptions.WebProxyException))
			{
				current = current.InnerException;
			}
			if (current != null)
			{
				ExceptionDispatchInfo.Capture(current).Throw();
			}
			WebProxyErrorType errorType = GetErrorType(exception, request);
			if (errorType != WebProxyErrorType.None)
			{
				throw new HttpExceptions.WebProxyException(errorType, exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetProxyCredentials(string userName, SecureString password)
		{
			// Credentials are cleared first, so a blank or whitespace user name leaves the default
			// proxy with none rather than the previous ones.
			WebRequest.DefaultWebProxy.Credentials = null;
			if (!string.IsNullOrWhiteSpace(userName))
			{
				WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(userName, password);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WebException FindWebException(Exception exception)
		{
			if (exception == null)
			{
				return null;
			}
			// Walks the InnerException chain recursively and returns the first WebException, or
			// null when the chain ends without one.
			return exception as WebException ?? FindWebException(exception.InnerException);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WebProxyErrorType GetErrorType(Exception exception, HttpRequestMessage request)
		{
			WebProxyErrorType errorType = WebProxyErrorType.None;
			if (exception != null)
			{
				Exception current = exception;
				// Only one EndpointNotFoundException layer is stripped, then every leading
				// AggregateException layer. For example, an AggregateException around an
				// HttpRequestException leaves the HttpRequestException for the checks below.
				if (current is EndpointNotFoundException)
				{
					current = current.InnerException;
				}
				while (current is AggregateException)
				{
					current = current.InnerException;
				}
				// The first match wins: authentication beats refusal, and refusal beats
				// unreachable, so a 407 is never reported as a network problem.
				if (IsProxyAuthenticationRequired(current))
				{
					errorType = WebProxyErrorType.ProxyAuthentication;
				}
				else if (IsConnectionRefusedByProxy(current, request))
				{
					errorType = WebProxyErrorType.ConnectionRefused;
				}
				else if (IsNetworkUnreachable(current))
				{
					errorType = WebProxyErrorType.NetworkUnreachable;
				}
			}
			return errorType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WebProxyErrorType GetErrorType(HttpResponseMessage response)
		{
			WebProxyErrorType errorType = WebProxyErrorType.None;
			if (response != null && RequiresProxyAuthentication(response))
			{
				errorType = WebProxyErrorType.ProxyServerRequired;
			}
			return errorType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsInternetConnected()
		{
			int flags;
			return InternetGetConnectedState(out flags, 0);
		}

		[DllImport("wininet.dll")]
		private static extern bool InternetGetConnectedState(out int flags, int reserved);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsConnectionRefusedByProxy(Exception exception, HttpRequestMessage request)
		{
			// Accepts either an HttpRequestException whose inner exception is a WebException, or a
			// bare WebException.
			WebException webException = ((exception as HttpRequestException)?.InnerException as WebException) ?? (exception as WebException);
			SocketException socketException = webException?.InnerException as SocketException;
			Uri proxy = WebRequest.DefaultWebProxy.GetProxy(request.RequestUri);
			if (socketException?.SocketErrorCode == SocketError.ConnectionRefused || socketException?.SocketErrorCode == SocketError.AccessDenied)
			{
				// A refused or denied socket counts as a proxy refusal only when the default
				// proxy's URI for this request differs from the request URI; when both absolute
				// URIs are equal ignoring case, the result is false.
				return !string.Equals(proxy.AbsoluteUri, request.RequestUri?.AbsoluteUri, StringComparison.InvariantCultureIgnoreCase);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsNetworkUnreachable(Exception exception)
		{
			WebException webException = ((exception as HttpRequestException)?.InnerException as WebException) ?? (exception as WebException);
			if (webException?.Status == WebExceptionStatus.NameResolutionFailure || webException?.Status == WebExceptionStatus.ConnectionClosed)
			{
				return true;
			}
			// Besides a socket NetworkUnreachable code, a WinINet connected-state call reporting
			// no connection also counts as unreachable, even when the exception itself says
			// nothing about the network.
			return (webException?.InnerException as SocketException)?.SocketErrorCode == SocketError.NetworkUnreachable || !IsInternetConnected();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsProxyAuthenticationRequired(Exception exception)
		{
			bool result = false;
			// An HttpException is judged only by its own HTTP code; any other exception is
			// searched for a WebException whose HttpWebResponse carries status 407.
			if (exception is HttpException)
			{
				if ((exception as HttpException).GetHttpCode() == 407)
				{
					result = true;
				}
			}
			else if ((FindWebException(exception)?.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
			{
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool RequiresProxyAuthentication(HttpResponseMessage response)
		{
			return response?.StatusCode == HttpStatusCode.ProxyAuthenticationRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebProxyErrorHandler()
		{
		}
	}
}
