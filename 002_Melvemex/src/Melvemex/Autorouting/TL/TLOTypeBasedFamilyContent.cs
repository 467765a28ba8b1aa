/*
 * Family content made of per-type contents, where the list is kept as passed, without a copy, so
 * changes the caller makes to that list object remain visible here.
 */
namespace Melvemex.Autorouting.TL
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [Serializable]
    public class TLOTypeBasedFamilyContent : TLOFamilyContentBase
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public IReadOnlyList<TLOTypeContent> TypeContent { get; private set; }

        public TLOTypeBasedFamilyContent(IReadOnlyList<TLOTypeContent> typeContent, TLOFamilyDefinition familyDefinition) : base(familyDefinition)
        {
            this.TypeContent = typeContent;
        }
    }
}
