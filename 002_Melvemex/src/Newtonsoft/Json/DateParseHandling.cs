namespace Newtonsoft.Json
{
	public enum DateParseHandling
	{
		/// <summary>
		/// None leaves strings that look like dates as plain strings when reading.
		/// </summary>
		None,
		DateTime,
		DateTimeOffset
	}
}
