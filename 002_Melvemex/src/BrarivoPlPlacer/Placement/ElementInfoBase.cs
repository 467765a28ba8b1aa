namespace BrarivoPlPlacer.Placement
{
	/// <summary>
	/// Common base of the placement data holders (SegmentInfo); it carries no data of its own.
	/// </summary>
	public abstract class ElementInfoBase
	{
	}
}
