namespace Newtonsoft.Json
{
	/// <summary>
	/// Kind of JSON container the reader or writer is currently inside.
	/// </summary>
	internal enum JsonContainerType
	{
		None,
		Object,
		Array,
		Constructor
	}
}
