namespace Newtonsoft.Json
{
	/// <summary>
	/// Always requires the member to be present and non-null, while AllowNull also permits null.
	/// </summary>
	public enum Required
	{
		Default,
		AllowNull,
		Always,
		DisallowNull
	}
}
