/*
 * Extension methods that set the Authorization header in an HttpClient's default request headers,
 * so each later request from that client carries it.
 */
using System.Runtime.CompilerServices;

namespace System.Net.Http
{
    using Net.Http.Headers;
    public static class HttpClientExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBasicAuthentication(this HttpClient client, string userName, string password)
        {
            // Assigning replaces any earlier Authorization value, so the last call among these
            // methods wins.
            client.DefaultRequestHeaders.Authorization = new BasicAuthenticationHeaderValue(userName, password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetToken(this HttpClient client, string scheme, string token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme, token);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBearerToken(this HttpClient client, string token)
        {
            // Same as SetToken with the scheme fixed to "Bearer".
            client.SetToken("Bearer", token);
        }
    }
}
