using System;
using System.Collections.Generic;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An obbject of this class represents the complete instance values of a <see cref="TLOFamilyInstanceContent"/> instance in a full TLO-Element.
    /// </summary>
    [Serializable]
    public class TLOFittingFamilyInstanceContent
    {
        /// <summary>
        /// The misspelled field name is private, so it never reaches the JSON, which uses the
        /// property name.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TLOFittingFamilyContent fittingFamilyContentnt;

        /// <summary>
        /// Values are keyed by parameter Guid and typed as object, so readers must cast each value
        /// to the type the parameter expects.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IReadOnlyDictionary<Guid, object> familyInstanceValues;

        /// <summary>
        /// Gets the (fitting family) content of an element flowting into a Mep.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOFittingFamilyContent FittingFamilyContent
        {
            get
            {
                return this.fittingFamilyContentnt;
            }

            private set
            {
                this.fittingFamilyContentnt = value;
            }
        }

        /// <summary>
        /// Retrieves the <see cref="TLOParametersContent"/> of all parametears defined on an instance level, i.e.
        /// every instance of an element can have a value for a parameter being used by every instance.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public IReadOnlyDictionary<Guid, object> FamilyInstanceValues
        {
            get
            {
                return this.familyInstanceValues;
            }

            private set
            {
                this.familyInstanceValues = value;
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="TLOFittingFamilyInstanceContent"/> .
        /// </summary>
        /// <param name="fittingFamilyContent">The content of the fitting flowting into the Mep.</param>
        /// <param name="familyInstanceValues">The set of (shared) instance values defined on a Mep level.</param>
        public TLOFittingFamilyInstanceContent(TLOFittingFamilyContent fittingFamilyContent, IReadOnlyDictionary<Guid, object> familyInstanceValues)
        {
            // Both arguments are stored as given, with no null check.
            this.FittingFamilyContent = fittingFamilyContent;
            // The dictionary is not copied, unlike in the composite classes, so later changes to
            // the caller's map can show up through this property.
            this.FamilyInstanceValues = familyInstanceValues;
        }
    }
}
