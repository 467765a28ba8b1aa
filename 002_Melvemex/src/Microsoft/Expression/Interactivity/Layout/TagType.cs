namespace Microsoft.Expression.Interactivity.Layout
{
	/// <summary>
	/// Tracks moved items by element instance or by their data context.
	/// </summary>
	public enum TagType
	{
		Element,
		DataContext
	}
}
