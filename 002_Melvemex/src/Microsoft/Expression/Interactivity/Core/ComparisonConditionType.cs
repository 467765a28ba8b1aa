namespace Microsoft.Expression.Interactivity.Core
{
	/// <summary>
	/// These are the operators a comparison condition applies between its two operands.
	/// </summary>
	public enum ComparisonConditionType
	{
		Equal,
		NotEqual,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual
	}
}
