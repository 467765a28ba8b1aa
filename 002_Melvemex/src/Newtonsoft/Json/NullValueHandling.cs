namespace Newtonsoft.Json
{
	/// <summary>
	/// Ignore skips null members when serializing and when deserializing.
	/// </summary>
	public enum NullValueHandling
	{
		Include,
		Ignore
	}
}
