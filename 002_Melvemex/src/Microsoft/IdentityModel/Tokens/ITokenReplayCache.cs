namespace Microsoft.IdentityModel.Tokens
{
	using System;
	
	public interface ITokenReplayCache
	{
		/// <summary>
		/// TryAdd returns false when the token is already cached, which TryFind detects.
		/// </summary>
		bool TryAdd(string securityToken, DateTime expiresOn);
		bool TryFind(string securityToken);
	}
}
