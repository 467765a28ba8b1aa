namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
	/// <summary>
	/// The status flag StatusPublisher.Publish reads; nothing in the add-in sets it.
	/// </summary>
	public static class StatusFlag
	{
		public static bool Value { get; }
	}
}
