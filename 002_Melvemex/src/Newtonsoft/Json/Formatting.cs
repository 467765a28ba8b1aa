namespace Newtonsoft.Json
{
	public enum Formatting
	{
		/// <summary>
		/// Indented adds line breaks and indentation, while None writes compact output.
		/// </summary>
		None,
		Indented
	}
}
