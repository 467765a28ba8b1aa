namespace Microsoft.IdentityModel.Tokens
{
	/// <summary>
	/// Replaces the built-in signature check and returns the validated token.
	/// </summary>
	public delegate SecurityToken SignatureValidator(string token, TokenValidationParameters validationParameters);
}
