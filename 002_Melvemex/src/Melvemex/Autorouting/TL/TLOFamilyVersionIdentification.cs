/*
 * Groups the data that identifies one family version: a product line date, a version string and a
 * checksum, with the date and the version each paired with a parameter definition. The constructor
 * stores every value as passed without checks, so null strings or a default date are kept and,
 * through Include, still serialized.
 */
using Newtonsoft.Json;
using System;

namespace Melvemex.Autorouting.TL
{
	/// <summary>
	/// Contains family identification data for an instance within a connector.
	/// </summary>
	[Serializable]
	public class TLOFamilyVersionIdentification
	{
		/// <summary>
		/// DateTime is a value type, so an unset date is DateTime.MinValue, never null.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public DateTime ProductlineDate { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public TLOParameterDefinition ProductlineDateParameter { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string FamilyVersion { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string Checksum { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public TLOParameterDefinition FamilyVersionParameter { get; private set; }

		public TLOFamilyVersionIdentification(DateTime productlineDate, TLOParameterDefinition productlineDateParameter, string familyVersion, string checksum, TLOParameterDefinition familyVersionParameter)
		{
			ProductlineDate = productlineDate;
			ProductlineDateParameter = productlineDateParameter;
			FamilyVersion = familyVersion;
			Checksum = checksum;
			FamilyVersionParameter = familyVersionParameter;
		}//End: Constructor
	}//End: Class
}//End: Namespace
