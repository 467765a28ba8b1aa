namespace Microsoft.IdentityModel.Tokens
{
	using System.Collections.Generic;
	
	/// <summary>
	/// Returning false rejects the audiences of the token during validation.
	/// </summary>
	public delegate bool AudienceValidator(IEnumerable<string> audiences, SecurityToken securityToken, TokenValidationParameters validationParameters);
}
