using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An object of this class defines a composite fitting family shape consisting of additional <see cref="TLOFittingFamilyContent">fittings</see>
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{FamilyName,nq}")]
    public class TLOCompositeFittingFamilyDefinition : TLOFittingFamilyDefinition
    {
        /// <summary>
        /// The Guid keys here are meant to line up with the keys in
        /// TLOCompositeFittingFamilyContent.Fittings, which pair each sub-fitting with its content.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IReadOnlyDictionary<Guid, TLOFittingFamilyDefinition> fittings;

        /// <summary>
        /// A descriptive collection of pairs (GUID capsulating fitting, definition).
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public IReadOnlyDictionary<Guid, TLOFittingFamilyDefinition> Fittings
        {
            get
            {
                return this.fittings;
            }

            private set
            {
                this.fittings = value;
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="TLOCompositeFittingFamilyDefinition"/>.
        /// </summary>
        /// <param name="strEmcsModuleName">The name of the emcs module.</param>
        /// <param name="baseFamilyName">The base family name of the fitting family, given to the family by a base plugin.</param>
        /// <param name="familyName">The family name of the elbow.</param>
        /// <param name="fittingSeries">The series name under which the fitting appears in the revit family tree.</param>
        /// <param name="mepSchemaElementDefinitionGuid">A globally unique identifier of the mep schema element definition.</param>
        /// <param name="productline">The product name of the fitting</param>
        /// <param name="versionIdentification">Identifies the version of the fitting during its development.</param>
        /// <param name="parameters">A collection of <see cref="TLOParameterDefinition">parameter definitions</see>.</param>
        /// <param name="fittings">A collection of <see cref="TLOFittingFamilyDefinition"/>, which relates to all
        /// fittings indicated within the parameters of this fitting. E.g. a fitting contains the information of 3 additional fittings,
        /// e.g. <c>TLOFittingFamilyDefinition[3]</c>, where each item represents the definition of one of these fittings. 
        /// </param>
        public TLOCompositeFittingFamilyDefinition(string strEmcsModuleName, string baseFamilyName, string familyName, string fittingSeries, Guid mepSchemaElementDefinitionGuid, TLOProductline productline, TLOFamilyVersionIdentification versionIdentification, IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters, IReadOnlyDictionary<Guid, TLOFittingFamilyDefinition> fittings) : base(strEmcsModuleName, baseFamilyName, familyName, fittingSeries, mepSchemaElementDefinitionGuid, productline, versionIdentification, parameters)
        {
            // The map is copied into a new dictionary, so later changes by the caller do not reach
            // it. A null map throws in ToDictionary, but only after the base constructor has
            // already run.
            this.Fittings = fittings.ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}
