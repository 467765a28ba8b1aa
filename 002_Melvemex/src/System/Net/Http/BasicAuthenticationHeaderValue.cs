/*
 * Builds the Base64 credential for HTTP Basic authentication from a user name and a password.
 */
namespace System.Net.Http
{
    using System;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Runtime.CompilerServices;
    public partial class BasicAuthenticationHeaderValue : AuthenticationHeaderValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string EncodeCredential(string userName, string password)
        {
            // A null, empty or whitespace-only user name throws, while a null password is treated
            // as empty.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException("userName");
            }

            if (password == null) password = "";

            var encoding = Encoding.UTF8;
            var cred = string.Format("{0}:{1}", userName, password);

            // Takes the UTF-8 bytes of "user:password"; for example "a" and "b" give "a:b", which
            // encodes to "YTpi".
            return Convert.ToBase64String(encoding.GetBytes(cred));
        }
    }
}
