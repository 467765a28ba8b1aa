namespace Newtonsoft.Json
{
	/// <summary>
	/// EscapeHtml also escapes HTML characters, and EscapeNonAscii escapes every non-ASCII
	/// character.
	/// </summary>
	public enum StringEscapeHandling
	{
		Default,
		EscapeNonAscii,
		EscapeHtml
	}
}
