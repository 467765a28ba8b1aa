namespace Newtonsoft.Json
{
	/// <summary>
	/// Default expects metadata properties first, while ReadAhead searches the whole object for
	/// them.
	/// </summary>
	public enum MetadataPropertyHandling
	{
		Default,
		ReadAhead,
		Ignore
	}
}
