/*
 * Throws ServiceUnavailableException when a response has status 503, passing a stored message and
 * the request URI; a null response or any other status passes silently.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using HttpExceptions = ClientApi.Exceptions;

namespace ServiceAvailability
{
	public static class ServiceAvailabilityChecker
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ThrowIfServiceUnavailable(HttpResponseMessage response)
		{
			if (response?.StatusCode == HttpStatusCode.ServiceUnavailable)
			{
				throw new HttpExceptions.ServiceUnavailableException(EncodedStrings.MessageStore.Get(1212350467), response.RequestMessage.RequestUri.ToString());
			}
		}
	}
}
