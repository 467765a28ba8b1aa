namespace Microsoft.IdentityModel.Tokens
{
	using System.Collections.Generic;
	
	/// <summary>
	/// Returns the candidate keys for decrypting an encrypted token, selected by kid.
	/// </summary>
	public delegate IEnumerable<SecurityKey> TokenDecryptionKeyResolver(string token, SecurityToken securityToken, string kid, TokenValidationParameters validationParameters);
}
