using System;
using System.Diagnostics;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// Class to collect a set of conditions for a routing autopath.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{FittingType,nq}")]
    public class TLOAutoroutingPreferenceRuleConditions
    {
        /// <summary>
        /// The fitting type is also the text shown for the object in the debugger, through
        /// DebuggerDisplay.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TLOFittingType fittingType;

        /// <summary>
        /// A null bound means that side of the interval does not restrict the diameter at all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double? minDiameter;

        /// <summary>
        /// The bounds form a half-open interval: with min 20 and max 50, a diameter of 50 matches
        /// and a diameter of 20 does not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double? maxDiameter;
     

        /// <summary>
        /// The fitting type referenced by this condition.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOFittingType FittingType
        {
            get
            {
                return this.fittingType;
            }

            private set
            {
                this.fittingType = value;
            }
        }

        /// <summary>
        /// The (non-inclusive) lower bound to the diameter to use the corresponding preference rule.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In detail, all these two conditions should be met if (one of the conditions) e.g. <c>(minDiameter, maxDiameter)</c> is the minimal one (but non-zero) and applies.
        /// One of the routed pipes should have a diameter <c>diameter</c> such that <c>minDiameter &lt; diameter &lt;= maxDiameter</c>.
        /// If no pipe with such a diameter connects to a branch_A, then the next condition of the preferred type is considered, e.g. we look for a pipe with diameter of at least <c>maxDiameter</c>.
        /// </para>
        /// <para>
        /// <c>null</c> represents a trivially satisfied condition.
        /// </para>
        /// </remarks>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public double? MinDiameter
        {
            get
            {
                return this.minDiameter;
            }
            private set
            {
                this.minDiameter = value;
            }
        }

        /// <summary>
        /// The (inclusive) upper bound to the diameter to use the corresponding preference rule.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In detail, all these two conditions should be met if (one of the conditions) e.g. <c>(minDiameter, maxDiameter)</c> is the minimal one (but non-zero) and applies.
        /// One of the routed pipes should have a diameter <c>diameter</c> such that <c>minDiameter &lt; diameter &lt;= maxDiameter</c>.
        /// If no pipe with such a diameter connects to a branch_A, then the next condition of the preferred type is considered, e.g. we look for a pipe with diameter of at least <c>maxDiameter</c>.
        /// </para>
        /// <para>
        /// <c>null</c> represents a trivially satisfied condition.
        /// </para>
        /// </remarks>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public double? MaxDiameter
        {
            get
            {
                return this.maxDiameter;
            }
            private set
            {
                this.maxDiameter = value;
            }
        }

        /// <summary>
        /// Initializes autopath preference rule conditions using the specified fitting type and the diameter interval.
        /// </summary>
        /// <param name="fittingType">The fitting type referenced by these conditions.</param>
        public TLOAutoroutingPreferenceRuleConditions(TLOFittingType fittingType, double? minDiameter, double? maxDiameter)
        {
            // Nothing checks that min is below max. If min is 50 and max is 20, no diameter can
            // satisfy min < d <= max.
            this.FittingType = fittingType;
            this.MinDiameter = minDiameter;
            // Both bounds may be null, in which case the diameter never limits the rule and only
            // the fitting type matters.
            this.MaxDiameter = maxDiameter;
        }
    }
}
