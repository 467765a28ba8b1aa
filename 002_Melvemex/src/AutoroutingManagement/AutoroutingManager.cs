using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using NLog;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using FamilyLoadingServices;

namespace AutoroutingManagement
{
    /// <summary>
    /// Creates fitting families for the routing contents, pairs each preference rule with its
    /// fitting symbols and applies these to a pipe type; also exposes fallbacks for incomplete
    /// mappings.
    /// </summary>
    public class AutoroutingManager
    {
        private readonly IFamilyDefinitionLoader AutoroutingFittingProbingService;
        private readonly IFamilyContentBuilder AutoroutingFittingPreparationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoroutingManager(IFamilyContentBuilder a, IFamilyDefinitionLoader b)
        {
            ILogger logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());

            // Both services are registered under the same trace category, so their trace output is
            // grouped with this manager.
            logger.RegisterTrace(a, (int)UserTraceManager.UserTraces.AutoroutingManager);
            logger.RegisterTrace(b, (int)UserTraceManager.UserTraces.AutoroutingManager);

            AutoroutingFittingPreparationService = a;
            AutoroutingFittingProbingService = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetupAutorouting(Document a, MEPCurveType b, TLOAutoroutingContainer c, Dictionary<string, bool> d)
        {
            // Families are created first so that the rule lookup in ConfigureAutorouting can find
            // a symbol pair for each content.
            var symbols = CreateGenericModels(a, c.FittingFamilyContents, d);

            // Null rotation lists skip the rotation branch in ConfigureAutorouting.
            ConfigureAutorouting(a, b, c, symbols, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Family CreateGenericModel(Document a, TLOFamilyContentBase b, Dictionary<string, bool> c, bool d = false)
        {
            Family family = null;

            // The flag picks between the two probing calls; only the second one receives the
            // dictionary of options.
            if (d)
            {
                family = AutoroutingFittingProbingService.ReloadFamily(a, b.GetFamilyDefinition(), b);

            }
            else
            {
                family = AutoroutingFittingProbingService.LoadFamily(a, b.GetFamilyDefinition(), b, c);
            }

            return family;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> CreateGenericModels(Document a, IReadOnlyList<TLOFittingFamilyContent> b, Dictionary<string, bool> c, bool d = false)
        {
            Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> result = new Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>>();

            foreach (TLOFittingFamilyContent content in b)
            {
                Family family = null;

                // Same choice as in CreateGenericModel, applied to each fitting content in turn.
                if (d)
                {
                    family = AutoroutingFittingProbingService.ReloadFamily(a, content.GetFamilyDefinition(), content);

                }
                else
                {
                    family = AutoroutingFittingProbingService.LoadFamily(a, content.GetFamilyDefinition(), content, c);
                }

                FamilySymbol symbol = AutoroutingFittingPreparationService.FindDefaultSymbol(family);
                // Both tuple items hold the same symbol here. Add throws if the same content
                // appears twice in the input list.
                result.Add(content, new Tuple<FamilySymbol, FamilySymbol>(symbol, symbol));
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConfigureAutorouting(Document a, MEPCurveType b, TLOAutoroutingContainer c, Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> d, List<FamilySymbol> e, List<FamilySymbol> f)
        {
            Dictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> StructureOfPlPreferences = new Dictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>>();

            LookupFamilySymbolsForPreferenceRules(c, d, StructureOfPlPreferences);

            BrarivoPlPlacer.Revit.RoutingPreferenceRuleManager foo = new BrarivoPlPlacer.Revit.RoutingPreferenceRuleManager();

            bool bar = foo.HasMatchingRules(b, StructureOfPlPreferences, e, f);

            // Both lists must be non-null; a single null list disables the rotation branch.
            // SetupAutorouting always passes null for both.
            bool conditionalRotateHelp = e != null && f != null;

            // When the first call reports success and both rotation lists are given, the rotation
            // step runs and then the general application below also runs; when it fails, only the
            // general application runs.
            if (bar && conditionalRotateHelp)
            {
                foo.DeleteMatchingRules(b, StructureOfPlPreferences, e, f);

            }

            // Reached when the first call returned false, or whenever both lists are non-null; a
            // successful call with either list null skips these two steps entirely.
            if (!bar || conditionalRotateHelp)
            {
                foo.RestoreAutoroutingRules(b, StructureOfPlPreferences);

                foo.UpdateJunctionType(b, c.AutoroutingPreferences.PreferredBranchType);

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPreferredBranchElbowConfigActive(Document a, TLOAutoroutingContainer b)
        {
            AutoroutingContentHelper contentHelper = new AutoroutingContentHelper(a, AutoroutingFittingPreparationService);

            // Checks the preferred branch type against the full list of preference rules.
            return contentHelper.HasOutdatedFamily(b.AutoroutingPreferences.PreferredBranchType, b.AutoroutingPreferences.Preferences);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPreferredBranchElbowConfigActive(Document a, TLOFamilyContentBase b)
        {
            AutoroutingContentHelper contentHelper = new AutoroutingContentHelper(a, AutoroutingFittingPreparationService);

            return contentHelper.HasOutdatedFamily(b.GetFamilyDefinition());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseMappingFallback(Document a, MEPCurveType b, TLOAutoroutingContainer c)
        {
            IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> StructureOfPlPreferences = MapPreferenceRulesToContents(c);

            AutoroutingContentHelper contentHelper = new AutoroutingContentHelper(a, AutoroutingFittingPreparationService);

            // This manager is passed in, so the helper can call back into its public methods.
            contentHelper.ReloadRuleFamilies(a, this, b, c, StructureOfPlPreferences);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Family ConfigureAutoroutingFallback(Document a, TLOFamilyContentBase b)
        {
            AutoroutingContentHelper contentHelper = new AutoroutingContentHelper(a, AutoroutingFittingPreparationService);

            Family result = null;

            result = contentHelper.ReloadContentFamily(a, this, b);

            return result;
        }

        /// <summary>
        /// Has no effect; the list is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActiveContentSetFallback(Document a, List<MEPCurveType> b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LookupFamilySymbolsForPreferenceRules(TLOAutoroutingContainer a, Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> b, Dictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> c)
        {
            foreach (var item in a.AutoroutingPreferences.Preferences)
            {
                var definition = item.FittingFamilyDefinition;
                var content = a.GetContentForFamilyDefinition(definition);

                // Runs before the lookup, for every rule, including rules that later find no
                // symbol pair.
                ArgumentGuards.Guard.NotNull(content);

                Tuple<FamilySymbol, FamilySymbol> symbolPair;
                // Rules whose content has no entry in the symbol map are skipped silently, so the
                // result can hold fewer rules than the preferences list.
                bool isValidCssuRef = b.TryGetValue(content, out symbolPair);
                if (isValidCssuRef)
                {
                    // Add throws if the same rule object occurs twice in the preferences list.
                    c.Add(item, symbolPair);
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> MapPreferenceRulesToContents(TLOAutoroutingContainer a)
        {
            // Unlike LookupFamilySymbolsForPreferenceRules, every rule is kept here even when no
            // family has been created for its content.
            IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> StructureOfPlPreferences = new Dictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent>();

            var autoroutingPreferences = a.AutoroutingPreferences;

            IReadOnlyList<TLOAutoroutingPreferenceRule> preferences = autoroutingPreferences.Preferences;
            foreach (var item in preferences)
            {
                var definition = item.FittingFamilyDefinition;
                var content = a.GetContentForFamilyDefinition(definition);

                // The indexer overwrites instead of throwing, so a repeated rule keeps the last
                // content. A null content is stored as is.
                StructureOfPlPreferences[item] = content;
            }

            return StructureOfPlPreferences;
        }
    }
}
