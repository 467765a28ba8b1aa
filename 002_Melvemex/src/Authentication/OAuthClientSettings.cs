/*
 * Holds four string settings named for an OAuth client (client id, scope, client secret and
 * service URL) as plain get/set properties over private fields. There are no defaults or checks,
 * so each value stays null until a caller assigns it, and whatever is assigned is returned
 * unchanged. The constructor and every accessor are marked NoInlining, so each one stays a
 * separate method call instead of being folded into its callers.
 */
using System.Windows;

namespace Authentication
{
    public class OAuthClientSettings
    {
        /// <summary>
        /// Sets nothing, so a new instance has all four values null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OAuthClientSettings() { }

        string clientId;
        public string ClientId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return clientId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { clientId = value; }
        }
        string scope;
        public string Scope
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return scope; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { scope = value; }
        }
        string clientSecret;
        /// <summary>
        /// Kept as a plain string field like the other three; nothing here masks or clears it.
        /// </summary>
        public string ClientSecret
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return clientSecret; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { clientSecret = value; }
        }
        string serviceUrl;
        public string ServiceUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return serviceUrl; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { serviceUrl = value; }
        }



    }
}
