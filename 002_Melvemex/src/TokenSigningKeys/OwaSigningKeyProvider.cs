using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace TokenSigningKeys
{
    class OwaSigningKeyProvider : ISigningKeyProvider
    {
        private static readonly TimeSpan cacheDuration;
        private readonly HttpClient httpClient;
        private readonly string keysUrl;
        private IEnumerable<SecurityKey> cachedKeys;
        private DateTime cacheExpiry;
        public OwaSigningKeyProvider(string owaBaseUrl, DelegatingHandler inner)
        {
            cacheExpiry = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(owaBaseUrl))
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(216626));
            }

            this.keysUrl = $"{owaBaseUrl}{MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(216644)}";

            HttpClientHandler httpClientHandler =
                new HttpClientHandler() { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };

            if (inner != null)
            {
                DelegatingHandler delegatingHandler = inner;
                // Walk down the chain to the innermost DelegatingHandler; the loop stops at the
                // first handler whose inner handler is null or is not a DelegatingHandler.
                for (; delegatingHandler.InnerHandler != null && delegatingHandler.InnerHandler is DelegatingHandler; delegatingHandler = delegatingHandler.InnerHandler as DelegatingHandler)
                {
                }

                // The decompressing handler is attached only when the chain ends empty. A chain
                // that already ends in a non-delegating handler keeps that handler.
                if (delegatingHandler.InnerHandler == null)
                {
                    delegatingHandler.InnerHandler = httpClientHandler;
                }

                this.httpClient = new HttpClient(inner);
            }
            else
            {
                this.httpClient = new HttpClient(httpClientHandler);
            }
        }
        public async Task<IEnumerable<SecurityKey>> GetSigningKeysAsync()
        {
            IEnumerable<SecurityKey> result;
            // Keys are served from the cache only while they exist and have not expired. Because
            // cacheExpiry starts at MinValue, the first call always fetches.
            if (this.cachedKeys != null && this.cacheExpiry > DateTime.UtcNow)
            {
                result = this.cachedKeys;
            }
            else
            {
                try
                {
                    string text = await this.httpClient.GetStringAsync(this.keysUrl);
                    // Only the first x5c certificate of each key is used. A key with no x5c entry
                    // makes First throw, so the whole fetch goes to the catch block.
                    this.cachedKeys = (from key in JsonConvert.DeserializeObject<JsonWebKeySet>(text).Keys
                                       select new X509Certificate2(Convert.FromBase64String(key.X5c.First<string>()), key.Kid) into cert
                                       select new X509SecurityKey(cert)).ToList<X509SecurityKey>();
                    // The expiry advances only after every key has been built, so a partly failed
                    // parse never refreshes the cache.
                    this.cacheExpiry = DateTime.UtcNow + OwaSigningKeyProvider.cacheDuration;
                    result = this.cachedKeys;
                }
                catch (Exception)
                {
                    // After a failed fetch, any earlier keys are returned even if they are past
                    // expiry. With nothing cached, the error propagates, and every later call
                    // retries the fetch.
                    if (this.cachedKeys != null)
                    {
                        result = this.cachedKeys;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return result;
        }
        static OwaSigningKeyProvider()
        {
            OwaSigningKeyProvider.cacheDuration = TimeSpan.FromHours(1.0);
        }
    }
}
