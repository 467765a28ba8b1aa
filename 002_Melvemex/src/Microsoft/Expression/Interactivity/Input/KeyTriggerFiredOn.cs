namespace Microsoft.Expression.Interactivity.Input
{
	/// <summary>
	/// Chooses whether the trigger fires on key press or key release.
	/// </summary>
	public enum KeyTriggerFiredOn
	{
		KeyDown,
		KeyUp
	}
}
