namespace Microsoft.IdentityModel.Tokens
{
	/// <summary>
	/// Returns the issuer value that validation accepted for the token.
	/// </summary>
	public delegate string IssuerValidator(string issuer, SecurityToken securityToken, TokenValidationParameters validationParameters);
}
