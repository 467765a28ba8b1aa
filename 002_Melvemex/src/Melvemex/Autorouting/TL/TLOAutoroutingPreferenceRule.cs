using System;
using System.Diagnostics;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An object of this class holds all the information about a <see cref="TLOFittingFamilyDefinition"/>'s uage in the autorouting.
    /// </summary>
    [Serializable]
    public class TLOAutoroutingPreferenceRule
    {
        /// <summary>
        /// The private setters still let Newtonsoft.Json fill the value, because the JsonProperty
        /// attribute on the property opts it into deserialization.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TLOFittingFamilyDefinition fittingFamilyDefinition;

        /// <summary>
        /// Both fields are hidden from the debugger so each value shows once, through its property,
        /// instead of twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TLOAutoroutingPreferenceRuleConditions preferenceRuleConditions;

        /// <summary>
        /// Gets the fitting definition that this rule belongs to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOFittingFamilyDefinition FittingFamilyDefinition
        {
            get
            {
                return this.fittingFamilyDefinition;
            }

            private set
            {
                this.fittingFamilyDefinition = value;
            }
        }

        /// <summary>
        /// Gets the conditions that must be satisfied for this preference rule to be applied.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOAutoroutingPreferenceRuleConditions PreferenceRuleConditions
        {
            get
            {
                return this.preferenceRuleConditions;
            }
            private set
            {
                this.preferenceRuleConditions = value;
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="TLOAutoroutingPreferenceRule"/>.
        /// </summary>
        /// <param name="fittingFamilyDefinition">The definition of the used fitting family.</param>
        /// <param name="preferenceRuleConditions">A set of conditions that must be satisfied for this preference rule to be applied.</param>
        public TLOAutoroutingPreferenceRule(TLOFittingFamilyDefinition fittingFamilyDefinition, TLOAutoroutingPreferenceRuleConditions preferenceRuleConditions)
        {
            // No null check here, so a rule may hold a null definition or null conditions, and
            // readers must allow for that.
            this.FittingFamilyDefinition = fittingFamilyDefinition;
            // The conditions object is stored by reference, not copied; changes made through it
            // elsewhere show up in this rule.
            this.PreferenceRuleConditions = preferenceRuleConditions;
        }
    }
}
