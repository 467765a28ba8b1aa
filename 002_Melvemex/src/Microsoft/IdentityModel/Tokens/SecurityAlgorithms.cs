namespace Microsoft.IdentityModel.Tokens
{
	public static class SecurityAlgorithms
	{
		/// <summary>
		/// Names the unsecured algorithm, under which a token carries no signature.
		/// </summary>
		public const string None = "none";
	}
}
