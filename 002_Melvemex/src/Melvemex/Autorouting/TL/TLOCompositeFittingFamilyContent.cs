using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An object of this class represents the whole content of a <see cref="TLOCompositeFittingFamilyDefinition"/> instance in an element.
    /// </summary>
    [Serializable]
    public class TLOCompositeFittingFamilyContent : TLOFittingFamilyContent
    {
        /// <summary>
        /// Keys are the Guids of the fittings held inside the composite, each mapped to that
        /// fitting's content.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IReadOnlyDictionary<Guid, TLOFittingFamilyContent> fittings;

        /// <summary>
        /// A descriptive collection of pairs (GUID capsulating fitting, content).
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public IReadOnlyDictionary<Guid, TLOFittingFamilyContent> Fittings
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
        /// Initializes an instance of <see cref="TLOCompositeFittingFamilyContent"/>.
        /// </summary>
        /// <param name="parametersContent">The dynamically/statically feed parameters of the content.</param>
        /// <param name="familyDefinition">The definition of the composite fitting family content.</param>
        /// <param name="fittings">The fitting contents, which the composite consists of.</param>
        public TLOCompositeFittingFamilyContent(TLOParametersContent parametersContent, TLOCompositeFittingFamilyDefinition familyDefinition, IReadOnlyDictionary<Guid, TLOFittingFamilyContent> fittings) : base(parametersContent, familyDefinition)
        {
            // The dictionary is copied, so later changes to the caller's map are not seen here. A
            // null argument makes ToDictionary throw ArgumentNullException.
            this.Fittings = fittings.ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Retrieves the definition of the composite fitting family content.
        /// </summary>
        /// <returns>The fitting family definition.</returns>
        public TLOCompositeFittingFamilyDefinition GetCompositeFittingFamilyDefinition()
        {
            // The "as" cast yields null whenever the base definition is not a composite
            // definition, so callers must check the result for null.
            TLOCompositeFittingFamilyDefinition result = this.FamilyDefinition as TLOCompositeFittingFamilyDefinition;

            return result;
        }
    }
}
