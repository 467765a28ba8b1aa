/*
 * Bundles parameter values keyed by GUID with lookup tables, copying both inputs so later changes
 * to the caller's collections do not reach this object.
 */
namespace Melvemex.Autorouting.TL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    [Serializable]
    public class TLOParametersContent
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public IReadOnlyDictionary<Guid, object> ParametersValues { get; private set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public IReadOnlyList<TLOLookupTable> LookupTables { get; private set; }

        public TLOParametersContent(IReadOnlyDictionary<Guid, object> parametersValues, IReadOnlyList<TLOLookupTable> lookupTables)
        {
            // ToDictionary throws on a null input, and duplicate keys cannot arise because the
            // source is already a dictionary.
            this.ParametersValues = parametersValues.ToDictionary(pair => pair.Key, pair => pair.Value);
            this.LookupTables = new List<TLOLookupTable>(lookupTables);
        }
    }
}
