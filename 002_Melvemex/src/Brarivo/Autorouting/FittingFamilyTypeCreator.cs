/*
 * Keeps fitting families in a Revit document matched to autorouting definitions. It reports
 * whether families are missing or outdated, then creates family symbols, adjusts them, and builds
 * routing preference rules. CreateAdjustedTLOAutoroutingPreferenceRules wraps each rule's content
 * and splits the rules by whether their SMC symbols are present. It de-duplicates the symbols by
 * element Id and records a version identification per family definition. It then lets
 * ARSTypeAssignment create symbols and rules, remaps symbol pairs, handles doubles in MEP curve
 * types, and finally deletes families that no library check confirms. All lookups, version records
 * and deletions go through the shared m_modelConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melvemex.Autorouting.TL;
using Brarivo.Diagnostics;
using Brarivo.Resources;
using Brarivo.Revit;
using Autodesk.Revit.DB;
namespace Brarivo.Autorouting
{
    /// <summary>
    /// Works against one document and one model connection, both fixed at construction; every
    /// family lookup, version check and deletion in the methods below goes through that connection.
    /// </summary>
    internal class FittingFamilyTypeCreator
    {
        /// <summary>
        /// Used for the ARSTypeAssignment creation calls; the separate document parameters of the
        /// public methods are only used to collect MEP curve types when handling doubles.
        /// </summary>
        private readonly Document m_document;
        private readonly ModelConnection m_modelConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]

        public FittingFamilyTypeCreator(Document document, ModelConnection modelConnection)
        {
// Only the connection is checked here; the document is stored as passed.
Ensure.NotNull(modelConnection, StringTable.Get(225040));
            m_document = document;
            m_modelConnection = modelConnection;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        public bool IsUpdateRequired(TLOBranchType branchType, IReadOnlyList<TLOAutoroutingPreferenceRule> ruleList)
        {
            // Returns true at the first rule whose family is missing or outdated, so later rules
            // are not examined; an empty list yields false.
            foreach (TLOAutoroutingPreferenceRule rule in ruleList)
            {
                TLOFittingFamilyDefinition fittingFamilyDefinition = rule.FittingFamilyDefinition;
                // A rule without a fitting family definition fails here instead of being treated
                // as needing an update.
                Ensure.NotNull(fittingFamilyDefinition);
                var family = m_modelConnection.FindFamilyByName(fittingFamilyDefinition.FamilyName);
                // The missing-family case is tested first, so FamilyIsOutdated is only ever called
                // with a family that was found by name.
                switch (family == null)
                {
                    case true:
                        return true;
                }
                var familyIsOutdated = m_modelConnection.FamilyIsOutdated(family, fittingFamilyDefinition.VersionIdentification);
                switch (familyIsOutdated)
                {
                    case true:
                        return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        public bool IsUpdateRequired(TLOFamilyDefinition familyDefinition)
        {
            // Same test as the rule-list overload, applied to a single definition: true when the
            // family is not found by name or is outdated against the definition's version
            // identification.
            Ensure.NotNull(familyDefinition, StringTable.Get(224592));
            var family = m_modelConnection.FindFamilyByName(familyDefinition.FamilyName);
            switch (family == null)
            {
                case true:
                    return true;
            }
            var familyIsOutdated = m_modelConnection.FamilyIsOutdated(family, familyDefinition.VersionIdentification);
            switch (familyIsOutdated)
            {
                case true:
                    return true;
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void CreateAdjustedTLOAutoroutingPreferenceRules(Document document, ARSTypeAssignment typeAssignment, MEPCurveType typeSelector, TLOAutoroutingContainer container, IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> fittingsByPreferenceRule)
        {
            // Every rule from fittingsByPreferenceRule ends up in exactly one of these two
            // dictionaries, keyed by the same rule object.
            var fittingsContentsWithTypesForRulesWithSMC = new Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols>();
            var fittingsContentsWithTypesForRulesWithoutSMC = new Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols>();
            CreateFittingsWithTypesByRules(fittingsByPreferenceRule, fittingsContentsWithTypesForRulesWithSMC, fittingsContentsWithTypesForRulesWithoutSMC);
            var fittingTypesForRulesWithSMC = CreateTypesListForTypeComboboxes(fittingsContentsWithTypesForRulesWithSMC);
            var fittingTypesForRulesWithoutSMC = CreateTypesListForTypeComboboxes(fittingsContentsWithTypesForRulesWithoutSMC);
            // Only the SMC type list is passed here: it records a version identification once per
            // family definition, and its de-duplicated result is what DeleteUnusedFamilies
            // examines at the very end.
            var uniqueFamilySymbolsAndFamilyDefinitions = ChangeUsedFittingListForFamilyDeleting(fittingTypesForRulesWithSMC);
            var typesAvailableInTargetProject = new List<TLOFittingFamilyContent>();
            // Only SMC contents are offered for creation, with composite contents flattened so
            // that nested sub-contents are also listed.
            foreach (var fittingFamilyContent in fittingsContentsWithTypesForRulesWithSMC.Select(kvp => kvp.Value).Select(contentsWithFamilySymbols => contentsWithFamilySymbols.GetFittingFamilyContent()))
            {
                AddFittingFamilyContentWithSubContents(typesAvailableInTargetProject, fittingFamilyContent);
            }
            var renamedByFoundFamilies = new Dictionary<string, bool>();
            // The returned dictionary maps each content to a pair of symbols; the adjust and
            // replace steps below rewrite these pairs before the rules are created.
            var createdFittingFamilySymbolDictionary = typeAssignment.CreateFittingFamilySymbols(m_document, typesAvailableInTargetProject, renamedByFoundFamilies, true);
            var revitTypeComboboxStandardFamilySymbolsWithType = fittingTypesForRulesWithSMC.Select(familySymbolAndIdentification => familySymbolAndIdentification.GetFamilySymbol()).ToList();
            var revitTypeComboboxStandardFamilySymbolsWithoutType = fittingTypesForRulesWithoutSMC.Select(familySymbolAndIdentification => familySymbolAndIdentification.GetFamilySymbol()).ToList();
            // Must follow symbol creation, because the pair builder requires each family to be
            // found by name; each pair holds the symbol retrieved for the family first and the
            // listed symbol second.
            var familySymbolAndNewTypePairs = CreateFamilySymbolAndNewTypePairsForEachFamilyDefDictionaryForOneContent(fittingTypesForRulesWithSMC);
            // The SMC pass runs first and requires an existing entry for each rule's content; the
            // non-SMC pass then adds entries, or overwrites an entry for the same content, reusing
            // its first symbol.
            AdjustFamilySymbolsForAutorouting(container, fittingsContentsWithTypesForRulesWithSMC, createdFittingFamilySymbolDictionary, true);
            AdjustFamilySymbolsForAutorouting(container, fittingsContentsWithTypesForRulesWithoutSMC, createdFittingFamilySymbolDictionary, false);
            // Where a pair's first symbol has the same Id as an older symbol in
            // familySymbolAndNewTypePairs, the newer symbol takes its place before the rules are
            // built.
            createdFittingFamilySymbolDictionary = ReplaceExistingFamilySymbolWithDoubleForFamilySymbolAsKey(createdFittingFamilySymbolDictionary, familySymbolAndNewTypePairs);
            typeAssignment.CreateAutoroutingPreferenceRules(m_document, typeSelector, container, createdFittingFamilySymbolDictionary, revitTypeComboboxStandardFamilySymbolsWithType, revitTypeComboboxStandardFamilySymbolsWithoutType);
            HandleDoublesForFamilySymbolUsageAndAddingType(document, typeSelector, familySymbolAndNewTypePairs);
            // Deletion comes last so that families are only removed after the rules and doubles
            // have been processed.
            DeleteUnusedFamilies(uniqueFamilySymbolsAndFamilyDefinitions);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        void AddFittingFamilyContentWithSubContents(List<TLOFittingFamilyContent> typesAvailableInTargetProject, TLOFittingFamilyContent fittingFamilyContent)
        {
// Adds the content only once, compared with the content type's == operator; sub-contents of a
// composite are still visited even when the composite itself was already present.
var fittingFamilyContentIsInTypesAvailableInTargetProject = typesAvailableInTargetProject.Any(fittingFamilyContentInList => fittingFamilyContentInList == fittingFamilyContent);
switch (!fittingFamilyContentIsInTypesAvailableInTargetProject)
            {
case true:
                typesAvailableInTargetProject.Add(fittingFamilyContent);
break;
}
// Depth-first recursion: a composite is added before its sub-contents, and nested composites are
// expanded in turn.
if (fittingFamilyContent is TLOCompositeFittingFamilyContent compositeFittingFamilyContent)
            {
foreach (var subFittingFamilyContent in compositeFittingFamilyContent.Fittings.Select(kvp => kvp.Value))
                {
AddFittingFamilyContentWithSubContents(typesAvailableInTargetProject, subFittingFamilyContent);
}
}
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Family CreateFamilyForContentWithoutSubContents(Document document, ARSTypeAssignment typeAssignment, TLOFamilyContentBase fittingFamilyContent)
        {
            List<FamilySymbolAndDefinition> fittingFamilyContentsWithFamilySymbols = null;
            // A fitting content gets only its SMC symbols, possibly none, while a type-based
            // content gets one entry carrying just its definition; if the content is of neither
            // type the list stays null and the Ensure call below fails.
            if (fittingFamilyContent is TLOFittingFamilyContent compositeFittingFamilyContent)
            {
fittingFamilyContentsWithFamilySymbols = CreateTLOFittingFamilyContentsWithFamilySymbolsList(compositeFittingFamilyContent);
}
            if (fittingFamilyContent is TLOTypeBasedFamilyContent fittingFamilyContentFromComposite)
            {
fittingFamilyContentsWithFamilySymbols = CreateTLOFittingFamilyContentsWithFamilySymbolsList(fittingFamilyContentFromComposite);
}
Ensure.NotNull(fittingFamilyContentsWithFamilySymbols);
            // Records version identifications before the family is created; the returned list is
            // what DeleteUnusedFamilies checks afterwards.
            var usedFittingFamilyContents = ChangeUsedFittingListForFamilyDeleting(fittingFamilyContentsWithFamilySymbols);
            var renamedByFoundFamilies = new Dictionary<string, bool>();
            var family = typeAssignment.CreateFamilyForContent(m_document, fittingFamilyContent, renamedByFoundFamilies, true);
            // Doubles are handled only for fitting contents, and without a type selector, so MEP
            // curve types are collected only with what a null selector gives.
            if (fittingFamilyContent is TLOFittingFamilyContent)
            {
var familySymbolAndNewTypePairsForEachFamilyDefDictionaryForOneContent = CreateFamilySymbolAndNewTypePairsForEachFamilyDefDictionaryForOneContent(fittingFamilyContentsWithFamilySymbols);
HandleDoublesForFamilySymbolUsageAndAddingType(document, null, familySymbolAndNewTypePairsForEachFamilyDefDictionaryForOneContent);
}
            DeleteUnusedFamilies(usedFittingFamilyContents);
            return family;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void HandleDoublesForFamilySymbolUsageAndAddingType(Document document, MEPCurveType typeSelector, List<Tuple<FamilySymbol, FamilySymbol>> familySymbolPairsForEachFamilyDef)
        {
            // A fresh handler is created per call; it collects the document's MEP curve types,
            // then processes the symbol pairs against them.
            var mepCurveTypeHandler = new MepCurveTypeHandler();
            var mepCurveTypesInCurrentDocument = mepCurveTypeHandler.CollectMepCurveTypes(document, typeSelector);
            mepCurveTypeHandler.HandleDoublesForFamilySymbolUsageAndAddingType(mepCurveTypesInCurrentDocument, familySymbolPairsForEachFamilyDef);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<FamilySymbolAndDefinition> CreateTLOFittingFamilyContentsWithFamilySymbolsList(TLOTypeBasedFamilyContent fittingFamilyContent)
        {
            var fittingFamilyContentsWithFamilySymbols = new List<FamilySymbolAndDefinition>();
            var fittingFamilyDefinition = fittingFamilyContent.FamilyDefinition;
            // Symbol and predecessor are null here; only the family definition and the connection
            // are carried.
            FamilySymbolAndDefinition tlOFittingFamilyContentsWithFamilySymbols = new FamilySymbolAndDefinition(null, fittingFamilyDefinition, null, m_modelConnection);
            fittingFamilyContentsWithFamilySymbols.Add(tlOFittingFamilyContentsWithFamilySymbols);
            return fittingFamilyContentsWithFamilySymbols;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CreateFittingsWithTypesByRules(IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> fittingsByPreferenceRule, IDictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsContentsWithTypesForRulesWithSMC, IDictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsContentsWithTypesForRulesWithoutSMC)
        {
            // Two steps: wrap each rule's content together with its family symbols, then split the
            // wrapped entries by SMC status into the caller's dictionaries.
            Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsWithFamilyContentsForRules = CreateFittingsWithFamilyContentsForRules(fittingsByPreferenceRule);
            SortFittingsForRulesWithAndWithoutSMC(fittingsWithFamilyContentsForRules, fittingsContentsWithTypesForRulesWithSMC, fittingsContentsWithTypesForRulesWithoutSMC);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> CreateFittingsWithFamilyContentsForRules(IDictionary<TLOAutoroutingPreferenceRule, TLOFittingFamilyContent> fittingsByPreferenceRule)
        {
            var returnDictionary = new Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols>();
            foreach (var kvp in fittingsByPreferenceRule)
            {
                var preferenceRule = kvp.Key;
                var fittingFamilyContent = kvp.Value;
                FittingContentWithFamilySymbols familyContentWithFamilySymbols = new FittingContentWithFamilySymbols(fittingFamilyContent, m_modelConnection);
// Keys come from a dictionary, so no rule is wrapped twice; one wrapper is built per rule.
returnDictionary[preferenceRule] = familyContentWithFamilySymbols;
}
return returnDictionary;
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SortFittingsForRulesWithAndWithoutSMC(Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsWithFamilyContentsForRules, IDictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsWithTypesForRulesWithSMC, IDictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsWithTypesForRulesWithoutSMC)
        {
            foreach (var kvp in fittingsWithFamilyContentsForRules)
            {
                var preferenceRule = kvp.Key;
                FittingContentWithFamilySymbols fittingContentsWithFamilySymbols = null;
// The key comes from the same dictionary being enumerated, so this lookup always succeeds.
Ensure.True(fittingsWithFamilyContentsForRules.TryGetValue(preferenceRule, out fittingContentsWithFamilySymbols));
var fittingFamilyDefinition = fittingContentsWithFamilySymbols.GetFittingFamilyContent().FamilyDefinition;
// SMC status is taken from a composition in another rule that contains this rule's definition,
// when one exists. For example, rule A holds a plain elbow with no SMC symbols, and rule B's
// composite contains that elbow and has SMC sub-symbols: A then goes to the SMC dictionary.
var fittingContentsWithFamilySymbolsFromSubComposition = GetFittingContentForFittingDefinitionFromSubCompositions(fittingsWithFamilyContentsForRules, preferenceRule, fittingFamilyDefinition);
var fittingWithSmc = false;
fittingWithSmc = fittingContentsWithFamilySymbolsFromSubComposition != null ? fittingContentsWithFamilySymbolsFromSubComposition.HasSmcFamilySymbols() || fittingContentsWithFamilySymbolsFromSubComposition.HasSmcSubFamilySymbols() : fittingContentsWithFamilySymbols.HasSmcFamilySymbols() || fittingContentsWithFamilySymbols.HasSmcSubFamilySymbols();
switch (fittingWithSmc)
                {
case true:
fittingsWithTypesForRulesWithSMC[preferenceRule] = fittingContentsWithFamilySymbols;
break;
default:
fittingsWithTypesForRulesWithoutSMC[preferenceRule] = fittingContentsWithFamilySymbols;
break;
}
}
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        FittingContentWithFamilySymbols GetFittingContentForFittingDefinitionFromSubCompositions(Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsByPreferenceRule, TLOAutoroutingPreferenceRule thisPreferenceRule, TLOFamilyDefinition fittingFamilyDefinition)
        {
            // Searches the other rules for a content whose composition includes the given
            // definition, then repeats the search for that content's own definition. It returns
            // the outermost composition found, or null when no other rule composes this
            // definition.
            foreach (var kvp in fittingsByPreferenceRule)
            {
                var preferenceRule = kvp.Key;
                // The rule being classified is skipped so a content never counts as its own
                // composition.
                switch (preferenceRule == thisPreferenceRule)
                {
                    case true:
                        continue;
                }
                var fittingContentsWithFamilySymbols = kvp.Value;
                var fittingIsInComposition = fittingContentsWithFamilySymbols.IsInComposition(fittingFamilyDefinition);
                switch (fittingIsInComposition)
                {
                    case true:
                        var fittingsAsCompositionFittingDefinition = fittingContentsWithFamilySymbols.GetFittingFamilyContent().FamilyDefinition;
// The recursion excludes only the rule just found; with several matches, dictionary enumeration
// order decides which composition is followed.
var fittingFoundInSubCompositions = GetFittingContentForFittingDefinitionFromSubCompositions(fittingsByPreferenceRule, preferenceRule, fittingsAsCompositionFittingDefinition);
switch (fittingFoundInSubCompositions != null)
                        {
case true:
return fittingFoundInSubCompositions;
}
return fittingContentsWithFamilySymbols;
}
                }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<FamilySymbolAndDefinition> CreateTypesListForTypeComboboxes(Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsContentsWithTypesForRules)
        {
            // Merges each rule's symbols into one list with no repeated symbol Id; the first
            // occurrence of a symbol wins.
            var returnList = new List<FamilySymbolAndDefinition>();
foreach (var kvp in fittingsContentsWithTypesForRules)
            {
                var fittingTypesWithSMC = kvp.Value.GetFamilySymbolsAndDefinitions();
                AddFittingsToListWithoutDoubles(fittingTypesWithSMC, returnList);
}
            return returnList;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<FamilySymbolAndDefinition> CreateTLOFittingFamilyContentsWithFamilySymbolsList(TLOFittingFamilyContent fittingFamilyContent)
        {
            FittingContentWithFamilySymbols familyContentWithFamilySymbols = new FittingContentWithFamilySymbols(fittingFamilyContent, m_modelConnection);
            var fittingFamilyContentsWithFamilySymbols = new List<FamilySymbolAndDefinition>();
            // Returns an empty list when neither the content nor its sub-contents have SMC
            // symbols.
            var fittingWithSmc = familyContentWithFamilySymbols.HasSmcFamilySymbols() || familyContentWithFamilySymbols.HasSmcSubFamilySymbols();
            switch (fittingWithSmc)
            {
                case true:
                    var fittingTypesWithSMC = familyContentWithFamilySymbols.GetFamilySymbolsAndDefinitions();
                    AddFittingsToListWithoutDoubles(fittingTypesWithSMC, fittingFamilyContentsWithFamilySymbols);
                    break;
            }
            return fittingFamilyContentsWithFamilySymbols;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddFittingsToListWithoutDoubles(List<FamilySymbolAndDefinition> fittingsToAdd, List<FamilySymbolAndDefinition> uniqueFamilySymbolsAndIdentifications)
        {
            // A null input list adds nothing.
            switch (fittingsToAdd != null)
            {
                case true:
            foreach (var familySymbolAndIdentification in fittingsToAdd)
            {
var familySymbol = familySymbolAndIdentification.GetFamilySymbol();
var familyDefinition = familySymbolAndIdentification.GetFamilyDefinition();
var predecessor = familySymbolAndIdentification.GetPredecessor();
var familyListContainsSymbol = false;
// The check runs against the target list including entries added earlier in this same call, so
// repeats inside fittingsToAdd are dropped too.
var familySymbolAndIdentificationList = uniqueFamilySymbolsAndIdentifications.Select(familySymbolAndIdentificationToRename => familySymbolAndIdentificationToRename.GetFamilySymbol()).Where(familySymbolToRename => familySymbol.Id == familySymbolToRename.Id);
foreach (var familySymbolInList in familySymbolAndIdentificationList)
                {
familyListContainsSymbol = true;
break;
}
switch (!familyListContainsSymbol)
                {
case true:
// Stores a new wrapper with the same symbol, definition and predecessor, bound to this class's
// connection.
uniqueFamilySymbolsAndIdentifications.Add(new FamilySymbolAndDefinition(familySymbol, familyDefinition, predecessor, m_modelConnection));
break;
}
}
                    break;
            }
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<FamilySymbolAndDefinition> ChangeUsedFittingListForFamilyDeleting(List<FamilySymbolAndDefinition> notRenamedFittingsList)
        {
            var renamedFittingsList = new List<FamilySymbolAndDefinition>();
            foreach (var familySymbolAndIdentification in notRenamedFittingsList)
            {
var familyDefinition = familySymbolAndIdentification.GetFamilyDefinition();
// Keeps only the first entry per family definition, compared with the != operator, so each
// definition records its version identification exactly once.
var allPreviousFamiliesAreNotRenamed = renamedFittingsList.All(fittingsInRenamedList => fittingsInRenamedList.GetFamilyDefinition() != familyDefinition);
switch (allPreviousFamiliesAreNotRenamed)
                {
case true:
var familyIdentification = familySymbolAndIdentification.GetVersionIdentification();
m_modelConnection.KeepFamilyTypeIdentificationOfVersion(familyDefinition, familyIdentification);
renamedFittingsList.Add(familySymbolAndIdentification);
break;
}
}
return renamedFittingsList;
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<Tuple<FamilySymbol, FamilySymbol>> CreateFamilySymbolAndNewTypePairsForEachFamilyDefDictionaryForOneContent(List<FamilySymbolAndDefinition> renamedFittingsList)
        {
            var familySymbolPairsForEachFamilyDef = new List<Tuple<FamilySymbol, FamilySymbol>>();
            foreach (var familySymbolAndIdentification in renamedFittingsList)
            {
var familySymbol = familySymbolAndIdentification.GetFamilySymbol();
var familyDefinition = familySymbolAndIdentification.GetFamilyDefinition();
// The family must already exist in the model; both callers run this only after symbols or the
// family have been created.
var family = m_modelConnection.FindFamilyByName(familyDefinition.FamilyName);
Ensure.NotNull(family);
var newTypeFamilySymbol = m_modelConnection.RetrieveFamilySymbolForFamilyDefinition(family, familyDefinition.FamilyName);
// A pair is added only when the retrieved symbol differs from the listed one; Item1 is the
// retrieved symbol and Item2 the listed one.
if (familySymbol != newTypeFamilySymbol)
                {
var familyNewTypePair = new Tuple<FamilySymbol, FamilySymbol>(newTypeFamilySymbol, familySymbol);
familySymbolPairsForEachFamilyDef.Add(familyNewTypePair);
}
}
            return familySymbolPairsForEachFamilyDef;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AdjustFamilySymbolsForAutorouting(TLOAutoroutingContainer container, Dictionary<TLOAutoroutingPreferenceRule, FittingContentWithFamilySymbols> fittingsWithTypesForRules, Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> fittingsWithTypesForFittingDefinitionAndVariant, bool canOverrideAdditionalFamilySymbolPair)
        {
            // Mutates the caller's dictionary in place; entries are keyed by the container's
            // content for the rule's definition, not by the wrapped content itself.
            foreach (var kvp in fittingsWithTypesForRules)
            {
var preferenceRule = kvp.Key;
var fittingContentsWithFamilySymbols = kvp.Value;
var familySymbolToCreateInFittingSetting = fittingContentsWithFamilySymbols.GetFamilySymbolToCreate();
// Every rule must have a symbol to create, and the container must hold content for its definition.
Ensure.NotNull(familySymbolToCreateInFittingSetting);
var fittingFamilyDefinition = preferenceRule.FittingFamilyDefinition;
var fittingFamilyContent = container.GetContentForFamilyDefinition(fittingFamilyDefinition);
Ensure.NotNull(fittingFamilyContent);
Tuple<FamilySymbol, FamilySymbol> familySymbolsOfFittingContent = null;
Tuple<FamilySymbol, FamilySymbol> additionalFamilySymbolPair = null;
switch (canOverrideAdditionalFamilySymbolPair)
                {
case true:
// In the overriding pass the entry must already exist; its first symbol is kept and the second is
// replaced by the symbol to create.
Ensure.True(fittingsWithTypesForFittingDefinitionAndVariant.TryGetValue(fittingFamilyContent, out familySymbolsOfFittingContent));
additionalFamilySymbolPair = new Tuple<FamilySymbol, FamilySymbol>(familySymbolsOfFittingContent.Item1, familySymbolToCreateInFittingSetting);
fittingsWithTypesForFittingDefinitionAndVariant[fittingFamilyContent] = additionalFamilySymbolPair;
break;
default:
var gotInnerContent = fittingsWithTypesForFittingDefinitionAndVariant.TryGetValue(fittingFamilyContent, out familySymbolsOfFittingContent);
switch (gotInnerContent)
                    {
case true:
additionalFamilySymbolPair = new Tuple<FamilySymbol, FamilySymbol>(familySymbolsOfFittingContent.Item1, familySymbolToCreateInFittingSetting);
break;
default:
// With no entry for this content, both slots of the new pair hold the symbol to create.
additionalFamilySymbolPair = new Tuple<FamilySymbol, FamilySymbol>(familySymbolToCreateInFittingSetting, familySymbolToCreateInFittingSetting);
break;
}
fittingsWithTypesForFittingDefinitionAndVariant[fittingFamilyContent] = additionalFamilySymbolPair;
break;
}
}
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> ReplaceExistingFamilySymbolWithDoubleForFamilySymbolAsKey(Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>> fittingsWithTypesForRules, List<Tuple<FamilySymbol, FamilySymbol>> uniqueFamilySymbolListWithReplacableItem)
        {
            // Builds a new dictionary and leaves the input pairs untouched, although the tuples
            // are rebuilt anyway.
            var returnDictionary = new Dictionary<TLOFittingFamilyContent, Tuple<FamilySymbol, FamilySymbol>>();
            foreach (var kvp in fittingsWithTypesForRules)
            {
var fittingFamilyContent = kvp.Key;
var usedUniqueListItem = kvp.Value;
Tuple<FamilySymbol, FamilySymbol> finalFamilySymbolTuple = new Tuple<FamilySymbol, FamilySymbol>(usedUniqueListItem.Item1, usedUniqueListItem.Item2);
foreach (var symbolAndLike in uniqueFamilySymbolListWithReplacableItem)
               {
// Only Item1 is compared and replaced, and Item2 is always kept from the original pair. Later
// pairs are checked against an already replaced Item1, so replacements chain. For example, (S1, X)
// with pairs [(N1, S1), (N2, N1)] becomes (N1, X) and then (N2, X).
var familySymbolsIdAreEqual = finalFamilySymbolTuple.Item1.Id == symbolAndLike.Item2.Id;
switch (familySymbolsIdAreEqual)
                {
case true:
finalFamilySymbolTuple = new Tuple<FamilySymbol, FamilySymbol>(symbolAndLike.Item1, usedUniqueListItem.Item2);
break;
}
}
returnDictionary[fittingFamilyContent] = finalFamilySymbolTuple;
}
return returnDictionary;
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeleteUnusedFamilies(List<FamilySymbolAndDefinition> uniqueFamilySymbolsAndFamilyDefinitions)
        {
            // Families are compared by element Id. Once a family is marked used it is skipped from
            // then on, so it can never be queued for removal again.
            var usedFamilies = new List<Family>();
            var familiesToRemove = new List<Family>();
            foreach (var familySymbolAndIdentification in uniqueFamilySymbolsAndFamilyDefinitions)
            {
var thisFamily = familySymbolAndIdentification.Family;
var familyIsUsed = usedFamilies.Any(familyUsed => familyUsed.Id == thisFamily.Id);
switch (familyIsUsed)
                {
case true:
continue;
}
var thisFamilyExistsInLib = ThisFamilyExistsInLib(familySymbolAndIdentification);
switch (!thisFamilyExistsInLib)
                {
case true:
// A family that fails the library check is queued only once, however many entries refer to it.
var familyIsNotYetToRemove = familiesToRemove.All(familyToRemove => familyToRemove.Id != thisFamily.Id);
switch (familyIsNotYetToRemove)
                    {
case true:
familiesToRemove.Add(thisFamily);
break;
}
break;
default:
usedFamilies.Add(thisFamily);
// Removes the queued family and breaks at once, because removing from a list while its filtered
// enumeration continues would throw on the next step. For example, with entries for family F,
// first not in the library, then in it, F is queued and then dropped, leaving nothing to delete.
foreach (var existingFamilyToRemove in familiesToRemove.Where(familyNotUsed => familyNotUsed.Id == thisFamily.Id))
                        {
familiesToRemove.Remove(existingFamilyToRemove);
break;
}
break;
}
}
// Only families queued and never confirmed by any entry reach the connection's deletion call.
m_modelConnection.DeleteFamiliesIfTheyAreNew(familiesToRemove);
}
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ThisFamilyExistsInLib(FamilySymbolAndDefinition familySymbolAndIdentification)
        {
var thisFamily = familySymbolAndIdentification.Family;
// A family counts as present when it exists in the library itself or when any predecessor along
// the chain does; the recursion stops at the first predecessor that is null.
var validFamilyExists = m_modelConnection.FamilyExistsInLib(thisFamily);
switch (validFamilyExists)
                {
case true:
return true;
}
var predecessor = familySymbolAndIdentification.GetPredecessor();
switch (predecessor != null)
                {
case true:
return ThisFamilyExistsInLib(predecessor);
}
return false;
}
    }
}
