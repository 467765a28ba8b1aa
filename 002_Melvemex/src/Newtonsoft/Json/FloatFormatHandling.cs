namespace Newtonsoft.Json
{
	public enum FloatFormatHandling
	{
		/// <summary>
		/// Sets how NaN and Infinity are written: as a string, a bare symbol, or a default value.
		/// </summary>
		String,
		Symbol,
		DefaultValue
	}
}
