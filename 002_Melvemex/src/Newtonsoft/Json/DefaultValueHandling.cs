namespace Newtonsoft.Json
{
	using System;
	
	/// <summary>
	/// This is a flags enum, so IgnoreAndPopulate = Ignore | Populate = 1 | 2 = 3.
	/// </summary>
	[Flags]
	public enum DefaultValueHandling
	{
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}
}
