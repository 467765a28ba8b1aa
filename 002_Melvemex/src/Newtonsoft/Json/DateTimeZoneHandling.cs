namespace Newtonsoft.Json
{
	public enum DateTimeZoneHandling
	{
		/// <summary>
		/// RoundtripKind keeps the original DateTime kind instead of converting it.
		/// </summary>
		Local,
		Utc,
		Unspecified,
		RoundtripKind
	}
}
