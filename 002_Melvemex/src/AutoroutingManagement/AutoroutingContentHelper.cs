using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using FamilyLoadingServices;

namespace AutoroutingManagement
{
    /// <summary>
    /// The autorouting manager's fallbacks: whether the families of a content are outdated in the document
    /// (a type's product-line date older than the catalogue's), and the reload of outdated families.
    /// </summary>
    internal class AutoroutingContentHelper
    {
        private readonly Document document;
        private readonly IFamilyContentBuilder symbolFinder;

        public AutoroutingContentHelper(Document document, IFamilyContentBuilder symbolFinder)
        {
            this.document = document;
            this.symbolFinder = symbolFinder;
        }

        /// <summary>Whether the family of any of the preference rules is outdated in the document.</summary>
        public bool HasOutdatedFamily(TLOBranchType preferredBranchType, IReadOnlyList<TLOAutoroutingPreferenceRule> preferences)
        {
            return preferences.Any(rule => HasOutdatedFamily(rule.FittingFamilyDefinition));
        }

        /// <summary>
        /// Whether the document holds the definition's family with a type whose product-line date is missing
        /// or older than the definition's; a family not in the document is not outdated.
        /// </summary>
        public bool HasOutdatedFamily(TLOFamilyDefinition familyDefinition)
        {
            TLOFamilyVersionIdentification identification = familyDefinition.VersionIdentification;
            Family family = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>()
                .FirstOrDefault(f => string.Equals(f.Name, familyDefinition.FamilyName, StringComparison.OrdinalIgnoreCase));
            if (family == null || identification == null)
            {
                return false;
            }
            foreach (FamilySymbol symbol in family.GetFamilySymbolIds().Select(id => document.GetElement(id)).OfType<FamilySymbol>())
            {
                string text = symbol.LookupParameter(identification.ProductlineDateParameter.Name)?.AsString();
                DateTime date;
                if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || identification.ProductlineDate > date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Reloads the families of the rules' contents and gives the pipe type their rules again.</summary>
        public void ReloadRuleFamilies(Document document, AutoroutingManager manager, MEPCurveType mepCurveType, TLOAutoroutingContainer container, IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> contentsByRule)
        {
            List<TLOFittingFamilyContent> contents = contentsByRule.Values.Where(content => content != null).Distinct().ToList();
            Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> symbols = manager.CreateGenericModels(document, contents, new Dictionary<string, bool>(), true);
            manager.ConfigureAutorouting(document, mepCurveType, container, symbols, null, null);
        }

        /// <summary>Reloads the content's family.</summary>
        public Family ReloadContentFamily(Document document, AutoroutingManager manager, TLOFamilyContentBase familyContent)
        {
            return manager.CreateGenericModel(document, familyContent, new Dictionary<string, bool>(), true);
        }
    }
}
