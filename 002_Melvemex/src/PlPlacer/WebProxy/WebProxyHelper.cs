/*
 * A singleton that turns network failures into WebProxyException. HandleException first rethrows
 * any WebProxyException already in the inner chain. Otherwise it calls GetErrorType, which unwraps
 * the exception and tests for a 407 response, a refused socket and an unreachable network, in that
 * order. If none matches it returns normally. SetProxyCredentials independently sets or clears the
 * credentials on WebRequest.DefaultWebProxy.
 */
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
using Melvemex.Apps.HttpCommunication.WebProxy;

namespace PlPlacer.WebProxy
{
	public sealed class WebProxyHelper
	{
		/// <summary>
		/// This is a P/Invoke into wininet. The result is true when Windows reports some internet
		/// connection, and the returned flags are ignored.
		/// </summary>
		[DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(out int description, int reservedValue);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HandleException(Exception x)
		{
			Exception result = x;
			// The loop walks the InnerException chain. A WebProxyException found at any depth is
			// rethrown as is, and ExceptionDispatchInfo keeps its original stack trace, so it is
			// never wrapped twice.
			while (result != null && !(result is WebProxyException))
			{
				result = result.InnerException;
			}
			WebProxyException ex = result as WebProxyException;
			if (ex != null)
			{
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
			// Classification starts from the outer exception x, not from the point where the
			// search loop stopped.
			WebProxyErrorType webProxyErrorType = GetErrorType(x);
			if (webProxyErrorType != WebProxyErrorType.None)
			{
				throw new WebProxyException(webProxyErrorType, x);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetProxyCredentials(string username, SecureString password)
		{
			// The credentials are cleared first, so an empty or whitespace username leaves the
			// proxy with none instead of keeping the previous ones.
			WebRequest.DefaultWebProxy.Credentials = null;
			if (!string.IsNullOrWhiteSpace(username))
			{
				WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(username, password);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WebException FindWebException(Exception x)
		{
			if (x == null)
			{
				return null;
			}
			// The search recurses down InnerException and returns the first WebException it finds,
			// or null once the chain ends.
			return (x as WebException) ?? WebProxyHelper.FindWebException(x.InnerException);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WebProxyErrorType GetErrorType(Exception outerException)
		{
			WebProxyErrorType result = WebProxyErrorType.None;
			if (outerException != null)
			{
				Exception ex = outerException;
				// A WCF EndpointNotFoundException is unwrapped only one level. AggregateExceptions
				// are peeled repeatedly, each time via InnerException, which is the first inner
				// exception. For example, Aggregate(Aggregate(HttpRequestException)) stops at the
				// HttpRequestException.
				if (ex is EndpointNotFoundException)
				{
					ex = ex.InnerException;
				}
				while (ex is AggregateException)
				{
					ex = ex.InnerException;
				}
				// The order of checks decides ties. Authentication wins over the other two.
				// Unreachable comes last because it also returns true whenever the machine reports
				// no connection, whatever the exception is.
				if (WebProxyHelper.IsProxyAuthenticationRequired(ex))
				{
					result = WebProxyErrorType.ProxyAuthentication;
				}
				else if (WebProxyHelper.IsConnectionRefused(ex))
				{
					result = WebProxyErrorType.ConnectionRefused;
				}
				else if (WebProxyHelper.IsNetworkUnreachable(ex))
				{
					result = WebProxyErrorType.NetworkUnreachable;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsInternetConnected()
		{
			int description;
			return WebProxyHelper.InternetGetConnectedState(out description, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsConnectionRefused(Exception x)
		{
			// The check accepts either an HttpRequestException wrapping a WebException, or a
			// WebException directly. That WebException's inner exception must be a SocketException
			// with ConnectionRefused. A null at any step makes the nullable comparison false.
			HttpRequestException ex = x as HttpRequestException;
			WebException value;
			if (ex != null)
			{
				value = (ex.InnerException as WebException);
			}
			else
			{
				value = (x as WebException);
			}
			SocketException ex2 = ((value != null) ? value.InnerException : null) as SocketException;
			return ((ex2 != null) ? new SocketError?(ex2.SocketErrorCode) : null) == SocketError.ConnectionRefused;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsNetworkUnreachable(Exception x)
		{
			HttpRequestException ex = x as HttpRequestException;
			WebException webException;
			if (ex != null)
			{
				webException = (ex.InnerException as WebException);
			}
			else
			{
				webException = (x as WebException);
			}
			WebException webException2 = webException;
			// A name resolution failure or a closed connection counts as unreachable without
			// looking at the socket error.
			if (webException2 != null && (webException2.Status == WebExceptionStatus.NameResolutionFailure || webException2.Status == WebExceptionStatus.ConnectionClosed))
			{
				return true;
			}
			SocketException ex2 = (webException2 != null) ? (webException2.InnerException as SocketException) : null;
			SocketError? socketError = (ex2 != null) ? new SocketError?(ex2.SocketErrorCode) : null;
			// The final fallback makes the result true for any input, including null, while
			// wininet reports no connection.
			return socketError == SocketError.NetworkUnreachable || !WebProxyHelper.IsInternetConnected();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsProxyAuthenticationRequired(Exception x)
		{
			bool result = false;
			// An HttpException from System.Web is judged only by its own code. Any other exception
			// is searched through its chain for a WebException whose response has status 407.
			HttpException ex = x as HttpException;
			if (ex != null)
			{
				if (ex.GetHttpCode() == 407)
				{
					result = true;
				}
			}
			else
			{
				HttpWebResponse httpWebResponse = WebProxyHelper.FindWebException(x) != null && WebProxyHelper.FindWebException(x).Response is HttpWebResponse ? (WebProxyHelper.FindWebException(x).Response as HttpWebResponse) : null;
				if (((httpWebResponse != null) ? new HttpStatusCode?(httpWebResponse.StatusCode) : null) == HttpStatusCode.ProxyAuthenticationRequired)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// This returns the one instance created by the static constructor. HandleException uses no
		/// instance fields.
		/// </summary>
		public static WebProxyHelper Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return WebProxyHelper.instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebProxyHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static WebProxyHelper()
		{
			WebProxyHelper.instance = new WebProxyHelper();
		}

		private static readonly WebProxyHelper instance;
	}
}
