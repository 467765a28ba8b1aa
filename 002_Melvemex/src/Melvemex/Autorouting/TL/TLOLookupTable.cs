using Newtonsoft.Json;
using System;

namespace Melvemex.Autorouting.TL
{
	/// <summary>
	/// Wrapper class for TSettings lookup tables
	/// </summary>
	[Serializable]
	public class TLOLookupTable
	{
		/// <summary>
		/// Name or Language-independent resource string without a trailing version number.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string Name { get; private set; }

		/// <summary>
		/// Content 
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string Content { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name or Language-independent resource string without a trailing version number.</param>
		/// <param name="content">Content</param>
		public TLOLookupTable(string name, string content)
		{
			// Stored as given; no trailing version number is stripped here, so callers pass the
			// name already without it.
			Name = name;
			// Content is kept as an opaque string and is not parsed in this class.
			Content = content;
		}//End: Constructor
	}//End: Class
}//End: Namespace
