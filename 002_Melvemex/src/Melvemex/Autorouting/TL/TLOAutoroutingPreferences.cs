using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An object of this class contains information about preferred branch types of a fitting family defineition and its contnet.
    /// </summary>
    [Serializable]
    public class TLOAutoroutingPreferences
    {
        /// <summary>
        /// The preferred branch type is the default choice; the rules in Preferences are the
        /// ordered refinements on top of it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TLOBranchType preferredBranchType;

        /// <summary>
        /// Rule order matters, because the constructor documents that the rules are applied in the
        /// given order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReadOnlyList<TLOAutoroutingPreferenceRule> preferences;

        /// <summary>
        /// Gets a branch type, whose connection is preferred over the rest of the connectors of a routed element.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOBranchType PreferredBranchType
        {
            get
            {
                return this.preferredBranchType;
            }
            private set
            {
                this.preferredBranchType = value;
            }
        }

        /// <summary>
        /// Gets the preferences rules for the branches depending on size and fitting types of the pipes/sizes.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public IReadOnlyList<TLOAutoroutingPreferenceRule> Preferences
        {
            get
            {
                return this.preferences;
            }
            private set
            {
                this.preferences = value;
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="TLOAutoroutingPreferences"/>.
        /// </summary>
        /// <param name="preferredBranchType">The branch type which is normally preferred over others.</param>
        /// <param name="preferences">The preference rules to apply in the specified order.</param>
        public TLOAutoroutingPreferences(TLOBranchType preferredBranchType, IList<TLOAutoroutingPreferenceRule> preferences)
        {
            // Nothing is validated here, so the branch type can be any value of the enum.
            this.PreferredBranchType = preferredBranchType;
            // The list is copied, so later changes to the caller's list do not reach this object.
            // The copy is read-only. A null argument makes the List constructor throw
            // ArgumentNullException.
            this.Preferences = new List<TLOAutoroutingPreferenceRule>(preferences).AsReadOnly();
        }
    }
}
