/*
 * Holds the data describing one family: module name, base and family names, a schema element GUID,
 * the product line, version identification and parameter definitions keyed by GUID. Every value is
 * set once in the constructor and has a private setter, so after construction only Json.NET,
 * through the JsonProperty attributes, can assign them. The product line and version objects are
 * kept as passed, while the parameter map is copied.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melvemex.Autorouting.TL
{
	/// <summary>
	/// Base class for FamilyType class to group common data (common with fitting families)
	/// </summary>
	[Serializable] [DebuggerDisplay("{FamilyName,nq}")]
	public class TLOFamilyDefinition
	{
		/// <summary>
		/// Include makes Json.NET write the property even when it holds its default, such as null
		/// or Guid.Empty.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string EmcsModuleName { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string BaseFamilyName { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string FamilyName { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public Guid MepSchemaElementDefinitionGuid { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public IReadOnlyDictionary<Guid, TLOParameterDefinition> Parameters { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public TLOProductline Productline { get; private set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public TLOFamilyVersionIdentification VersionIdentification { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public TLOFamilyDefinition(string strEmcsModuleName, string baseFamilyName, string familyName, Guid mepSchemaElementDefinitionGuid, TLOProductline productline, TLOFamilyVersionIdentification versionIdentification, IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters)
		{
			EmcsModuleName = strEmcsModuleName;
			BaseFamilyName = baseFamilyName;
			FamilyName = familyName;
			MepSchemaElementDefinitionGuid = mepSchemaElementDefinitionGuid;
			Productline = productline;
			VersionIdentification = versionIdentification;

			// Copying into a new dictionary means later changes to the caller's map do not reach
			// this object; a null map makes ToDictionary throw ArgumentNullException.
			Parameters = parameters.ToDictionary(pair => pair.Key, pair => pair.Value);
		}//End: Constructor
	}//End: Class
}//End: Namespace
