namespace Newtonsoft.Json
{
	/// <summary>
	/// Error throws on a self-referencing loop, while Serialize writes the loop anyway.
	/// </summary>
	public enum ReferenceLoopHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
