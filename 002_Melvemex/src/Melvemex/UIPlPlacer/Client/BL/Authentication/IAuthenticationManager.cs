using System.Collections.Generic;
using System.Security.Claims;

namespace Melvemex.UIPlPlacer.Client.BL.Authentication
{
    /// <summary>The signed-in user: the claims of a type, and signing out.</summary>
    public interface IAuthenticationManager
    {
        /// <summary>The user's claims of the claim type; none gives an empty list or null.</summary>
        IReadOnlyList<Claim> GetClaims(string claimType);

        void SignOut();
    }
}
