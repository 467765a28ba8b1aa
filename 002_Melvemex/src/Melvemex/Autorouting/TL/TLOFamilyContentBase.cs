/*
 * Abstract base for serializable family content that carries the family definition it was built
 * for, which derived contents such as the type-based one inherit.
 */
namespace Melvemex.Autorouting.TL
{
    using System;
    using Newtonsoft.Json;

    [Serializable]
    public abstract class TLOFamilyContentBase
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public TLOFamilyDefinition FamilyDefinition { get; private set; }
        protected TLOFamilyContentBase(TLOFamilyDefinition familyDefinition)
        {
            this.FamilyDefinition = familyDefinition;
        }

        public TLOFamilyDefinition GetFamilyDefinition()
        {
            var retval = this.FamilyDefinition;
            return retval;
        }
    }
}
