/*
 * Describes a product line by name, language and creation date, all set once in the constructor
 * and read-only afterwards; Json.NET still writes each value when it is null or default.
 */
using Newtonsoft.Json;
using System;

namespace Melvemex.Autorouting.TL
{
	[Serializable]
	public class TLOProductline
	{
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string Name { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string Language { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public DateTime CreationDate { get; private set; }

		public TLOProductline(string name, string language, DateTime creationDate)
		{
			Name = name;
			Language = language;
			CreationDate = creationDate;
		}//End: Constructor
	}//End: Class
}//End: Namespace
