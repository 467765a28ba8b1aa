using System.Security;
using Credentials;

namespace Melvemex.PlPlacer.BusinessLayer
{
    public static class SecureStringHelper
    {
        /// <summary>Whether the two secrets hold the same characters (two nulls are equal); see <see cref="SecureStringExtensions.IsEqualTo"/>.</summary>
        public static bool IsSecureStringEqualToSecureString(SecureString first, SecureString second) => first.IsEqualTo(second);
    }
}
