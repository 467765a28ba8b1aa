/*
 * Makes every outgoing HTTP request carry an Authorization header built from the supplied
 * credentials, replacing any value already set. It then hands the request to the inner handler in
 * the chain.
 */
using Melvemex.AppsStore.Credentials;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melvemex.AppsStore.AddinsHelperClient
{
   public class HeaderLoaderDecorator : DelegatingHandler
   {
      private readonly HttpCredentials _httpCredentials;
      internal HeaderLoaderDecorator(HttpCredentials httpCredentials, HttpMessageHandler innerHandler)
          : base(innerHandler)
      {
         if (httpCredentials == null)
         {
            throw new ArgumentNullException("httpCredentials should not be null");
         }

         _httpCredentials = httpCredentials;
      }

      protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
      {
         // Removing first matters because Add appends rather than replaces, so a request that
         // already carries a value would not get the new one.
         if (request.Headers.Contains("Authorization"))
         {
            request.Headers.Remove("Authorization");
         }
         // The value is requested again on every send, not cached in this handler.
         request.Headers.Add("Authorization", _httpCredentials.GetAuthorizationHeaderValue());

         return await base.SendAsync(request, cancellationToken);
      }
   }
}
