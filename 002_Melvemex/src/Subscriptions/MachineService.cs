/*
 * Wraps one HttpClient to call a machines REST endpoint derived from a base URL, returning raw
 * response bodies as strings. The constructor builds the handler pipeline once, and the client is
 * held in a field that all calls share. Each public method checks its Machine, formats a URL or
 * JSON body from it, and sends it through SendRequestAsync. SendRequestAsync throws on non-success
 * status codes.
 */
using Melvemex.SubscriptionSystem.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Subscriptions
{
    internal class MachineService : IMachineService
    {
        private readonly string machinesUrl;
        private readonly HttpClient httpClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MachineService(string baseUrl, DelegatingHandler handler)
        {
            // Whitespace-only values are rejected too, so machinesUrl is never built on an empty
            // base.
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException("Sic");
            }
            // For example, baseUrl "svc" yields "svc/api/machines", and a baseUrl ending in a
            // slash yields a doubled slash.
            machinesUrl = string.Format("{0}/api/machines", baseUrl, "Machines");
            // This is the innermost handler that does the network I/O and decompresses gzip and
            // deflate responses. It is also used directly when no handler is given.
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate)
            };
            if (handler != null)
            {
                DelegatingHandler delegatingHandler = handler;
                // Walks down the chain of delegating handlers, stopping at a null inner handler or
                // at one that is not a DelegatingHandler.
                while (delegatingHandler.InnerHandler != null && delegatingHandler.InnerHandler is DelegatingHandler)
                {
                    delegatingHandler = (DelegatingHandler)delegatingHandler.InnerHandler;
                }
                // Only an open-ended chain gets the decompressing handler attached, since sending
                // through a delegating handler with no inner handler would fail. A chain that
                // already ends in another handler keeps it.
                if (delegatingHandler.InnerHandler == null)
                {
                    delegatingHandler.InnerHandler = httpClientHandler;
                }
                // The client is built on the outermost handler, so every request passes through
                // the caller's handlers in order before reaching the network.
                httpClient = new HttpClient(handler);
                return;
            }
            httpClient = new HttpClient(httpClientHandler);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<string> SendRequestAsync(HttpRequestMessage request)
        {
            // Uses the default completion option, so the whole body is buffered before the await
            // returns.
            HttpResponseMessage httpResponseMessage = await httpClient.SendAsync(request);
            // Non-2xx statuses throw HttpRequestException here, so callers only receive bodies of
            // successful responses.
            httpResponseMessage.EnsureSuccessStatusCode();
            return await httpResponseMessage.Content.ReadAsStringAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> GetBySubscriptionAsync(Machine machine)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("SIc");
            }
            // Values are inserted as given, without escaping. For example, id 7 and name A give
            // machinesUrl plus "/GetBySubscription?subscriptionId=7&machineName=A".
            string url = string.Format("{0}/GetBySubscription?subscriptionId={1}&machineName={2}", machinesUrl, machine.MachineId, machine.MachineName);
            return await SendRequestAsync(new HttpRequestMessage(HttpMethod.Get, url));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> GetByClientCrnAsync(Machine machine)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("SIc");
            }
            // Same shape as GetBySubscriptionAsync, except that MachineId fills crnId on the
            // GetByClientCRN route.
            string url = string.Format("{0}/GetByClientCRN?crnId={1}&machineName={2}", machinesUrl, machine.MachineId, machine.MachineName);
            return await SendRequestAsync(new HttpRequestMessage(HttpMethod.Get, url));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> AddMachineAsync(Machine machine)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("SIc");
            }
            // Posts to the collection URL itself, with no extra path segment.
            string url = string.Format("{0}", machinesUrl);
            // The formatter serializes the Machine as JSON into the request body, and the response
            // text is returned unchanged.
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new ObjectContent<Machine>(machine, new JsonMediaTypeFormatter())
            };
            return await SendRequestAsync(request);
        }
    }
}
