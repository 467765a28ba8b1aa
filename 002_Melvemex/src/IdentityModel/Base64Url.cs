/*
 * Converts between bytes and URL-safe Base64, using '-' and '_' for '+' and '/' and dropping '='
 * padding.
 */
using System;

using System.Runtime.CompilerServices;

namespace IdentityModel
{
    public static class Base64Url
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encode(byte[] arg)
        {
            // Bytes FB FF give "+/8=", splitting at '=' keeps "+/8", and the swaps yield "-_8".
            return Convert.ToBase64String(arg).Split('=')[0].Replace('+', '-').Replace('/', '_');
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Decode(string arg)
        {
            string s = arg;
            s = s.Replace('-', '+'); 
            s = s.Replace('_', '/');
            // A length mod 4 of 2 or 3 needs "==" or "=" added back, so "-_8" becomes "+/8="; a
            // remainder of 1 throws.
            switch (s.Length % 4)
            {
                case 0: break;
                case 2:
                    s += "==";
                    goto case 0;
                case 3:
                    s += "=";
                    goto case 0;
                default:
                    throw new Exception("lol");
            }
            return Convert.FromBase64String(s); 
        }
    }
}
