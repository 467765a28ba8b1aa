namespace Microsoft.Expression.Interactivity.Core
{
	/// <summary>
	/// And needs every condition to be true, while Or needs any one.
	/// </summary>
	public enum ForwardChaining
	{
		And,
		Or
	}
}
