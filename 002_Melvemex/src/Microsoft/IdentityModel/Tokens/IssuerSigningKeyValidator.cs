namespace Microsoft.IdentityModel.Tokens
{
	/// <summary>
	/// Returning false rejects the key that signed the token.
	/// </summary>
	public delegate bool IssuerSigningKeyValidator(SecurityKey securityKey, SecurityToken securityToken, TokenValidationParameters validationParameters);
}
