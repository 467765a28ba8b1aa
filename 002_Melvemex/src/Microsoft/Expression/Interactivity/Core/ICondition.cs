namespace Microsoft.Expression.Interactivity.Core
{
	public interface ICondition
	{
		/// <summary>
		/// Returns whether the condition holds at the moment of the call.
		/// </summary>
		bool Evaluate();
	}
}
