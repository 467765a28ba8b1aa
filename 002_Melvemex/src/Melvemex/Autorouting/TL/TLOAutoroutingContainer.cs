/*
 * Holds the autorouting preferences together with the fitting family contents, and finds the
 * content that belongs to a given fitting family definition.
 */
namespace Melvemex.Autorouting.TL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    [Serializable]
    public class TLOAutoroutingContainer
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public TLOAutoroutingPreferences AutoroutingPreferences { get; private set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public IReadOnlyList<TLOFittingFamilyContent> FittingFamilyContents { get; private set; }

        public TLOAutoroutingContainer(TLOAutoroutingPreferences autoroutingPreferences,
        IList<TLOFittingFamilyContent> fittingFamilyContents)
        {
            this.AutoroutingPreferences = autoroutingPreferences;
            // Copying into a new list before AsReadOnly keeps later changes to the caller's list
            // out of this container, and a null list throws here.
            this.FittingFamilyContents = new List<TLOFittingFamilyContent>(fittingFamilyContents).AsReadOnly();
        }

        public TLOFittingFamilyContent GetContentForFamilyDefinition(TLOFittingFamilyDefinition fittingFamilyDefinition)
        {
            // This is a linear search from the start, so the first match wins, and it returns null
            // when no content matches.
            var retval = this.FittingFamilyContents.FirstOrDefault(currentRevitFittingContent => fittingFamilyDefinition == currentRevitFittingContent.GetFamilyDefinition());
            return retval;
        }
    }
}
