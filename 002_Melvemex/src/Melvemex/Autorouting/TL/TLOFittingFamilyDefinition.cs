using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Melvemex.Autorouting.TL
{
	/// <summary>
	/// Contains family definitions for all TL Fitting elements
	/// </summary>
	[Serializable] [DebuggerDisplay("{FamilyName,nq}")]
	public class TLOFittingFamilyDefinition : TLOFamilyDefinition
	{
		/// <summary>
		/// Only member added to the base definition; all other data comes from TLOFamilyDefinition.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public string FittingSeries { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public TLOFittingFamilyDefinition(string strEmcsModuleName, string baseFamilyName, string familyName, string fittingSeries, Guid mepSchemaElementDefinitionGuid, TLOProductline productline, TLOFamilyVersionIdentification versionIdentification, IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters) : base(strEmcsModuleName, baseFamilyName, familyName, mepSchemaElementDefinitionGuid, productline, versionIdentification, parameters)
		{
			FittingSeries = fittingSeries;
		}//End: Constructor
	}//End: Class
}//End: Namespace
