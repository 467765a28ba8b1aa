namespace Microsoft.Expression.Interactivity.Layout
{
	/// <summary>
	/// Self applies fluid movement to the element, and Children to its children.
	/// </summary>
	public enum FluidMoveScope
	{
		Self,
		Children
	}
}
