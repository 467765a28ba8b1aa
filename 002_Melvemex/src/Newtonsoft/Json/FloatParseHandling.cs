namespace Newtonsoft.Json
{
	public enum FloatParseHandling
	{
		/// <summary>
		/// Decimal keeps exact base-ten digits that Double would round.
		/// </summary>
		Double,
		Decimal
	}
}
