namespace Newtonsoft.Json
{
	using System;
	
	[Flags]
	public enum TypeNameHandling
	{
		/// <summary>
		/// Auto adds type names only where the runtime type differs from the declared type.
		/// </summary>
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3,
		Auto = 4
	}
}
