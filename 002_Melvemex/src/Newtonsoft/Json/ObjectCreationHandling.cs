namespace Newtonsoft.Json
{
	/// <summary>
	/// Auto reuses existing objects and creates new ones only when needed.
	/// </summary>
	public enum ObjectCreationHandling
	{
		Auto,
		Reuse,
		Replace
	}
}
