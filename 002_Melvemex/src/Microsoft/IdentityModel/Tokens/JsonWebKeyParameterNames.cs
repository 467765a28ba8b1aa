namespace Microsoft.IdentityModel.Tokens
{
	public static class JsonWebKeyParameterNames
	{
		/// <summary>
		/// This is the JSON Web Key member holding the elliptic-curve x coordinate.
		/// </summary>
		public const string X = "x";
	}
}
