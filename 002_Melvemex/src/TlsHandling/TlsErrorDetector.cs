/*
 * Decides whether a failed request points to missing TLS 1.2 support. A socket connection reset
 * anywhere in the exception chain counts only while TLS 1.2 is absent from the process-wide
 * ServicePointManager protocols.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using HttpExceptions = ClientApi.Exceptions;

namespace TlsHandling
{
	public static class TlsErrorDetector
	{
		private static bool IsTls12Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Bitwise flag test: for example, Tls11|Tls12 passes, while Tls11 alone fails.
				return (ServicePointManager.SecurityProtocol & SecurityProtocolType.Tls12) == SecurityProtocolType.Tls12;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ThrowIfTlsError(Exception exception)
		{
			for (Exception ex = exception; ex != null; ex = ex.InnerException)
			{
				if (IsTlsProblem(ex))
				{
					// The outermost exception, not the matching inner one, is wrapped, so the
					// caller keeps the whole chain.
					throw new HttpExceptions.Tls12RequiredException(exception);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsConnectionReset(Exception exception)
		{
			bool result = false;
			SocketException ex;
			if ((ex = (exception as SocketException)) != null)
			{
				result = (ex.SocketErrorCode == SocketError.ConnectionReset);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTlsProblem(Exception exception)
		{
			if (IsConnectionReset(exception))
			{
				return !IsTls12Enabled;
			}
			return false;
		}
	}
}
