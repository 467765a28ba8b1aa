namespace Newtonsoft.Json
{
	public enum DateFormatHandling
	{
		/// <summary>
		/// IsoDateFormat writes ISO 8601 text, and MicrosoftDateFormat writes the /Date(...)/ form.
		/// </summary>
		IsoDateFormat,
		MicrosoftDateFormat
	}
}
