namespace Newtonsoft.Json
{
	/// <summary>
	/// Error throws on JSON members that the target type does not have.
	/// </summary>
	public enum MissingMemberHandling
	{
		Ignore,
		Error
	}
}
