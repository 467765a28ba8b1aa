/*
 * Two HTTP pipeline handlers each forward a request to their inner handler and turn certain
 * outcomes into typed exceptions. One throws when the reply is 503 Service Unavailable. The other
 * replaces a failure traced to TLS settings with a TLS 1.2 exception. Each needs an inner handler
 * set before it sends.
 */
using ServiceAvailability;
using TlsHandling;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace MessageHandlers
{
	public class ServiceUnavailableHandler : DelegatingHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceUnavailableHandler()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceUnavailableHandler(HttpMessageHandler innerHandler)
			: base(innerHandler)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			HttpResponseMessage response = null;
			try
			{
				response = await SendToInnerHandlerAsync(request, cancellationToken);
				ServiceAvailabilityChecker.ThrowIfServiceUnavailable(response);
			}
			catch
			{
				// A response received before the 503 check threw is disposed here, because the
				// caller only gets the exception and so never holds the response to release it.
				response?.Dispose();
				throw;
			}
			return response;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerHidden]
		private Task<HttpResponseMessage> SendToInnerHandlerAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			return base.SendAsync(request, cancellationToken);
		}
	}
	public class TlsErrorHandler : DelegatingHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TlsErrorHandler()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TlsErrorHandler(HttpMessageHandler innerHandler)
			: base(innerHandler)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			HttpResponseMessage response;
			try
			{
				response = await SendToInnerHandlerAsync(request, cancellationToken);
			}
			catch (Exception ex)
			{
				// Throws Tls12RequiredException if any exception in the chain is a TLS problem;
				// otherwise the plain rethrow keeps the original exception and its stack.
				TlsErrorDetector.ThrowIfTlsError(ex);
				throw;
			}
			return response;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerHidden]
		private Task<HttpResponseMessage> SendToInnerHandlerAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			return base.SendAsync(request, cancellationToken);
		}
	}
}
