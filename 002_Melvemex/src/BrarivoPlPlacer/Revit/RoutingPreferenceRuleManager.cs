/*
 * Reads and rewrites the routing preference rules of Revit MEP curve types, using the family
 * symbol ids found in an autorouting rule dictionary and two optional symbol lists. The dictionary
 * values pair a new symbol (Item1) with an old one (Item2). A caller can first check for or delete
 * every rule that uses any of those ids, then use RestoreAutoroutingRules to put the new symbols
 * back at the top of their groups. TransformRules swaps old symbols for new ones in place across
 * other curve types, which come from GetOtherMEPCurveTypes. Each change to the document runs in
 * its own transaction through TransactionWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.Autorouting.TL;

namespace BrarivoPlPlacer.Revit
{
    /// <summary>
    /// Holds no state, so every method works only on the curve types and symbols passed in.
    /// </summary>
    internal class RoutingPreferenceRuleManager
    {
        public bool HasMatchingRules(MEPCurveType mepCurveType,
            IDictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> dictAutorouting,
            List<FamilySymbol> listRulesToTransform, List<FamilySymbol> listRulesToKeep)
        {
            // Get all the Element_ids to look for
            var elementsIds = GatherElementsIds(dictAutorouting, listRulesToTransform, listRulesToKeep);

            // With no ids to look for, no rule can match, so the search over the rule groups is
            // skipped.
            if (elementsIds.Count == 0) return false;

            // Each fitting type is mapped to its routing rule group, so every group those fitting
            // types reach is searched.
            foreach (TLOFittingType numFittingType in Enum.GetValues(typeof(TLOFittingType)))
            {
                var eRoutingGroup = global::Placer.Routing.RoutingPreferenceConverter.ToRuleGroupType(numFittingType);
                var iCount = mepCurveType.RoutingPreferenceManager.GetNumberOfRules(eRoutingGroup);
                if (iCount > 0)
                    for (var i = iCount - 1; i >= 0; i--)
                    {
                        var routingPreferenceRule = mepCurveType.RoutingPreferenceManager.GetRule(eRoutingGroup, i);
                        // Returns as soon as one rule in any searched group uses a gathered id.
                        if (elementsIds.Contains(routingPreferenceRule.MEPPartId))
                            return true;
                    }
            }

            return false;
        }

        public void DeleteMatchingRules(MEPCurveType mepCurveType,
            IDictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> dictAutorouting,
            List<FamilySymbol> listRulesToTransform, List<FamilySymbol> listRulesToKeep)
        {
            // Get all the Element_ids to look for
            var elementsIds = GatherElementsIds(dictAutorouting, listRulesToTransform, listRulesToKeep);

            // An empty id set means nothing can be deleted, so no rule group is read.
            if (elementsIds.Count == 0) return;

            foreach (TLOFittingType numFittingType in Enum.GetValues(typeof(TLOFittingType)))
            {
                var eRoutingGroup = global::Placer.Routing.RoutingPreferenceConverter.ToRuleGroupType(numFittingType);
                var iCount = mepCurveType.RoutingPreferenceManager.GetNumberOfRules(eRoutingGroup);
                // The loop runs from the last index down, so removing rule i leaves the indices
                // still to be visited unchanged.
                if (iCount > 0)
                    for (var i = iCount - 1; i >= 0; i--)
                    {
                        var routingPreferenceRule = mepCurveType.RoutingPreferenceManager.GetRule(eRoutingGroup, i);
                        // Each removal commits its own transaction, so a failure part way leaves
                        // the earlier removals in place.
                        if (elementsIds.Contains(routingPreferenceRule.MEPPartId))
                            DeleteRulePreference(mepCurveType, eRoutingGroup, i);
                    }

            }
        }

        /// <summary>
        /// Every dictionary value's Item1 must be non-null, because its Id is read to build the new
        /// rule.
        /// </summary>
        public void RestoreAutoroutingRules(MEPCurveType mepCurveType,
            IDictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> dictAutorouting)
        {
            // Set again the reroute rules that were lost for the mep curve type
            foreach (var kvp in dictAutorouting.Reverse())
            {
                var rule = kvp.Key;
                var preferenceRuleConditions = rule.PreferenceRuleConditions;
                // Each rebuilt rule carries only the primary size criterion derived from the
                // stored conditions.
                var primarySizeCriterion = global::Placer.Routing.RoutingPreferenceConverter.ToPrimarySizeCriterion(preferenceRuleConditions);
                var tuple = kvp.Value;
                var fsNew = tuple.Item1;
                var eFittingType = rule.PreferenceRuleConditions.FittingType;
                var eRoutingGroup = global::Placer.Routing.RoutingPreferenceConverter.ToRuleGroupType(eFittingType);
                // Each rule goes in at index 0, so walking the entries in reverse leaves them in
                // dictionary order. For entries A, B, C in one group, inserting C, then B, then A
                // gives A, B, C at the top.
                PlaceRuleFamilyAndPrimarySizeCriterion(mepCurveType, eRoutingGroup, fsNew, primarySizeCriterion);
            }
        }

        /// <summary>
        /// Builds the set of symbol ids that DeleteMatchingRules and HasMatchingRules look for; the
        /// set drops duplicates, so a symbol named in several places counts once.
        /// </summary>
        private HashSet<ElementId> GatherElementsIds(
            IDictionary<TLOAutoroutingPreferenceRule, Tuple<FamilySymbol, FamilySymbol>> dictAutorouting,
            List<FamilySymbol> listRulesToTransform, List<FamilySymbol> listRulesToKeep)
        {
            var elementsIds = new HashSet<ElementId>();

            // A null or empty list adds nothing.
            if (listRulesToTransform != null && listRulesToTransform.Count > 0) elementsIds.UnionWith(listRulesToTransform.Select(familySymbol => familySymbol.Id));

            if (listRulesToKeep != null && listRulesToKeep.Count > 0) elementsIds.UnionWith(listRulesToKeep.Select(familySymbol => familySymbol.Id));

            foreach (var kvp in dictAutorouting.Reverse())
            {
                var tuple = kvp.Value;
                var fsOld = tuple.Item2;
                var fsNew = tuple.Item1;
                // Both the old and the new symbol of each entry are gathered, and null sides are
                // skipped.
                if (fsOld != null) elementsIds.Add(fsOld.Id);
                if (fsNew != null) elementsIds.Add(fsNew.Id);
            }

            return elementsIds;
        }

        private void DeleteRulePreference(MEPCurveType mepCurveType, RoutingPreferenceRuleGroupType routingPreferenceRuleGroupType, int iRule)
        {
            // Removes a single rule by its index within the group, wrapped in a transaction on the
            // curve type's own document.
            global::RevitTransactions.TransactionWrapper.Wrap(mepCurveType.Document,
                EDPIAANPEMFHHCGOFEEMEPONKEOLKMPOFBOD.GCGFNKPHEODDFJJMABLGOFNMIAKCFIDJNFJ("_1080"),
                () => mepCurveType.RoutingPreferenceManager.RemoveRule(routingPreferenceRuleGroupType, iRule));
        }
        /// <summary>
        /// Builds a rule for fsNew with a single size criterion and inserts it at the front of the
        /// group.
        /// </summary>
        private void PlaceRuleFamilyAndPrimarySizeCriterion(MEPCurveType mepCurveType,
            RoutingPreferenceRuleGroupType routingPreferenceRuleGroupType, FamilySymbol fsNew,
            PrimarySizeCriterion primarySizeCriterion)
        {
            // The rule's description starts with the curve type's name.
            var routingPreferenceRule = new RoutingPreferenceRule(fsNew.Id, $"{mepCurveType.Name}{DCJBCGAMBMIGBGADPABPFMOBCOPEIALFANE.ODJMMHElements("")}");
            routingPreferenceRule.AddCriterion(primarySizeCriterion);

            global::RevitTransactions.TransactionWrapper.Wrap(mepCurveType.Document,
                EDPIAANPEMFHHCGOFEEMEPONKEOLKMPOFBOD.GCGFNKPHEODDFJJMABLGOFNMIAKCFIDJNFJ("_985"),
                () => mepCurveType.RoutingPreferenceManager.AddRule(routingPreferenceRuleGroupType, routingPreferenceRule, 0));
        }
        /// <summary>
        /// Same as the single-criterion overload, but it copies a whole list of criteria and
        /// inserts the rule at iRule, which defaults to the front of the group.
        /// </summary>
        private void PlaceRuleFamilyAndPrimarySizeCriterion(MEPCurveType mepCurveType,
            RoutingPreferenceRuleGroupType routingPreferenceRuleGroupType, FamilySymbol fsNew,
            List<RoutingCriterionBase> listCriteria,
            int iRule = 0)
        {
            var routingPreferenceRule = new RoutingPreferenceRule(fsNew.Id, $"{mepCurveType.Name}{DCJBCGAMBMIGBGADPABPFMOBCOPEIALFANE.ODJMMHElements("")}");
            foreach (var criterion in listCriteria)
            {
                routingPreferenceRule.AddCriterion(criterion);
            }

            // Passing the index of a removed rule puts the replacement in the same position within
            // the group.
            global::RevitTransactions.TransactionWrapper.Wrap(mepCurveType.Document,
                EDPIAANPEMFHHCGOFEEMEPONKEOLKMPOFBOD.GCGFNKPHEODDFJJMABLGOFNMIAKCFIDJNFJ("_985"),
                () => mepCurveType.RoutingPreferenceManager.AddRule(routingPreferenceRuleGroupType, routingPreferenceRule, iRule));
        }
        /// <summary>
        /// Sets the curve type's preferred junction type, converted from the given branch type,
        /// inside a transaction.
        /// </summary>
        public void UpdateJunctionType(MEPCurveType mepCurveType,
            TLOBranchType branchType)
        {
            var preferredJunctionType = global::Placer.Routing.RoutingPreferenceConverter.ToPreferredJunctionType(branchType);

            global::RevitTransactions.TransactionWrapper.Wrap(mepCurveType.Document,
                EDPIAANPEMFHHCGOFEEMEPONKEOLKMPOFBOD.GCGFNKPHEODDFJJMABLGOFNMIAKCFIDJNFJ("_26"),
                () => mepCurveType.RoutingPreferenceManager.PreferredJunctionType = preferredJunctionType);
        }

        public List<MEPCurveType> GetOtherMEPCurveTypes(Document document,
            MEPCurveType mepCurveType)
        {
            // The result is never null: both branches assign a list, which may be empty.
            List<MEPCurveType> listMEPCurveTypes = null;
            var filteredElementCollector = new FilteredElementCollector(document);
            // The given type is left out by comparing element ids.
            if (mepCurveType != null)
                listMEPCurveTypes = filteredElementCollector.OfClass(mepCurveType.GetType()).OfType<MEPCurveType>().Where(mtx => mtx.Id != mepCurveType.Id).ToList();
            else
            {
                var filteredElementCollectorPipeType = new FilteredElementCollector(document);
                // With no reference type given, every pipe type in the document is returned and
                // none is left out.
                listMEPCurveTypes = filteredElementCollectorPipeType.OfClass(typeof(PipeType)).OfType<MEPCurveType>().ToList();
            }

            return listMEPCurveTypes;
        }

        /// <summary>
        /// For each rule in the target types whose part id equals a pair's Item2, the rule is
        /// replaced by one for Item1 that keeps all of the old rule's criteria and its index. Item2
        /// must therefore be non-null in every pair.
        /// </summary>
        public void TransformRules(List<MEPCurveType> listMEPCurveTypesTarget, List<Tuple<FamilySymbol, FamilySymbol>> listRulesToTransform)
        {
            // Loop over all the MEPCurveType that are not of the desired type
            foreach (var mepCurveType in listMEPCurveTypesTarget)
                // Loop over all the types of fittings
                foreach (TLOFittingType numFittingType in Enum.GetValues(typeof(TLOFittingType)))
                {
                    // Get the RoutingPreferenceRuleGroupType of the current fitting type
                    var eRoutingGroup = global::Placer.Routing.RoutingPreferenceConverter.ToRuleGroupType(numFittingType);

                    // Get the number of rules of this type
                    var iCount = mepCurveType.RoutingPreferenceManager.GetNumberOfRules(eRoutingGroup);

                    // Loop over all the rules (Inversed loop to avoid to skip rules when deleting)
                    for (var i = iCount - 1; i >= 0; i--)
                    {
                        // Get the routing preference rule
                        var routingPreferenceRule = mepCurveType.RoutingPreferenceManager.GetRule(eRoutingGroup, i);

                        // Get the MEPPartId used by the routing rule (id to the RevitElement)
                        var elementId = routingPreferenceRule.MEPPartId;

                        // Loop over all the RevitElement that needs to be transform
                        foreach (var tuple in listRulesToTransform)
                        {
                            if (tuple.Item2.Id == elementId)
                            {
                                // The criteria are copied before the rule is removed, because they
                                // are read from the rule object that gets deleted.
                                var listRoutingCriterions = new List<RoutingCriterionBase>();

                                // Loop on all the criteria of the rule (to keep the same ones)
                                for (var iCriterion = 0; iCriterion < routingPreferenceRule.NumberOfCriteria; iCriterion++)
                                {
                                    // Get the Criterion and store it in the list
                                    var routingCriteria = routingPreferenceRule.GetCriterion(iCriterion);
                                    listRoutingCriterions.Add(routingCriteria);
                                }

                                // Remove the old rule
                                DeleteRulePreference(mepCurveType, eRoutingGroup, i);

                                // Add the new one
                                PlaceRuleFamilyAndPrimarySizeCriterion(mepCurveType, eRoutingGroup, tuple.Item1, listRoutingCriterions, i);
                            }
                        }
                    }
                }
        }
    }
}
