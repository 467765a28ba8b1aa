namespace Microsoft.IdentityModel.Tokens
{
	using System.Collections.Generic;
	
	/// <summary>
	/// Returns the candidate keys for checking a signature, selected by the kid value.
	/// </summary>
	public delegate IEnumerable<SecurityKey> IssuerSigningKeyResolver(string token, SecurityToken securityToken, string kid, TokenValidationParameters validationParameters);
}
