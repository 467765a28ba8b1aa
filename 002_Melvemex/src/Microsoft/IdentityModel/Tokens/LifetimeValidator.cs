namespace Microsoft.IdentityModel.Tokens
{
	using System;
	
	/// <summary>
	/// A null notBefore or expires means the token states no such bound.
	/// </summary>
	public delegate bool LifetimeValidator(Nullable<DateTime> notBefore, Nullable<DateTime> expires, SecurityToken securityToken, TokenValidationParameters validationParameters);
}
