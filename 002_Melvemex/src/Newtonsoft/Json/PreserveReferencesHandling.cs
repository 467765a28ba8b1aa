namespace Newtonsoft.Json
{
	using System;
	
	/// <summary>
	/// This is a flags enum, so All = Objects | Arrays = 1 | 2 = 3.
	/// </summary>
	[Flags]
	public enum PreserveReferencesHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}
}
