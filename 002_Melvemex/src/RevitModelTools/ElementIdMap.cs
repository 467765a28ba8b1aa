using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using SCAnalyticsManagerSystem;
using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;
using ALNativeApi.HBOPHODGLDEEEKGIDBNIOBGLFNAECJKHPGNO;
using ALNativeApi.KCMGNNLKLIFNIBJGIJNJNLIJCANDBPECKDEP;

namespace RevitModelTools
{
    /// <summary>
    /// Builds and holds a one-to-one map from element ids in the source document to element ids in
    /// the target, filled by matching and by explicit registration.
    /// </summary>
    public class ElementIdMap
    {
        private FamilyCopyContext mappingContext;
        private Dictionary<ElementId, ElementId> elementIdMap;

        private FamilyCopyContext GetContext()
        {
            return mappingContext;
        }

        private void SetContext(FamilyCopyContext context)
        {
            mappingContext = context;
        }

        protected Document GetSourceDocument()
        {
            return GetContext().GetSourceDocument();
        }

        protected Document GetTargetDocument()
        {
            return GetContext().GetTargetDocument();
        }

        protected FamilyDescription GetSourceFamily()
        {
            return GetContext().GetSourceFamily();
        }

        protected FamilyDescription GetTargetFamily()
        {
            return GetContext().GetTargetFamily();
        }

        public ElementIdMap(FamilyCopyContext context)
        {
            elementIdMap = new Dictionary<ElementId, ElementId>();
            SetContext(context);
            return;
        }

        /// <summary>
        /// Order matters: base elements go in first, then styles, levels and views, and any id one
        /// step adds a later step may not add again without an exception.
        /// </summary>
        public void Build()
        {
            MapBaseElements();
            MapGraphicsStyles();
            MapLevels();
            MapViews();
            return;
        }

        private void MapBaseElements()
        {
            elementIdMap.Add(
                GetSourceFamily().GetReferences().GetMainReference().Id,
                GetTargetFamily().GetReferences().GetMainReference().Id);

            // Dictionary.Add throws on a duplicate key, so each mapping step must add only ids not
            // already present; the shared id added above makes the first later collision fatal.
            if (GetSourceFamily().GetReferences() is TwoElementFamilyReferences &&
                GetTargetFamily().GetReferences() is TwoElementFamilyReferences)
            {
                // Only reached when both sides are the same kind; mixed kinds get no extra pairs
                // beyond the shared one above.
                elementIdMap.Add(
                    (GetSourceFamily().GetReferences() as TwoElementFamilyReferences).GetSecondReference().Id,
                    (GetTargetFamily().GetReferences() as TwoElementFamilyReferences).GetSecondReference().Id);
                return;
            }
            if (GetSourceFamily().GetReferences() is FourElementFamilyReferences &&
                GetTargetFamily().GetReferences() is FourElementFamilyReferences)
            {
                elementIdMap.Add(
                    (GetSourceFamily().GetReferences() as FourElementFamilyReferences).GetFirstReference().Id,
                    (GetTargetFamily().GetReferences() as FourElementFamilyReferences).GetFirstReference().Id);

                elementIdMap.Add(
                    (GetSourceFamily().GetReferences() as FourElementFamilyReferences).GetSecondReference().Id,
                    (GetTargetFamily().GetReferences() as FourElementFamilyReferences).GetSecondReference().Id);

                elementIdMap.Add(
                    (GetSourceFamily().GetReferences() as FourElementFamilyReferences).GetThirdReference().Id,
                    (GetTargetFamily().GetReferences() as FourElementFamilyReferences).GetThirdReference().Id);
            }
        }

        private void MapGraphicsStyles()
        {
            // Only styles of the owning family's category are considered, so subcategory styles of
            // other categories stay unmapped.
            Category categorySource = GetSourceDocument().OwnerFamily.FamilyCategory;
            Category categoryDestination = GetTargetDocument().OwnerFamily.FamilyCategory;
            List<GraphicsStyle> graphicsStylesSource = GetSourceDocument().GetElementsOfClass<GraphicsStyle>().Where(item => item.GraphicsStyleCategory == categorySource).ToList();
            List<GraphicsStyle> graphicsStylesDestination = GetTargetDocument().GetElementsOfClass<GraphicsStyle>().Where(item => item.GraphicsStyleCategory == categoryDestination).ToList();

            foreach (GraphicsStyle graphicsStyleSource in graphicsStylesSource)
            {
                GraphicsStyle graphicsStyleDestination = null;

                // SingleOrDefault throws when two target styles share the same style type; that
                // exception is swallowed so an ambiguous style is simply left unmapped.
                try
                {
                    graphicsStyleDestination = graphicsStylesDestination.SingleOrDefault(item => item.GraphicsStyleType == graphicsStyleSource.GraphicsStyleType);
                }
                catch
                {
                }

                if (graphicsStyleDestination != null)
                {
                    elementIdMap.Add(graphicsStyleSource.Id, graphicsStyleDestination.Id);
                }
            }
        }

        private void MapLevels()
        {
            IEnumerable<Level> levelsSource = GetSourceDocument().GetElementsOfClass<Level>();
            IEnumerable<Level> levelsDestination = GetTargetDocument().GetElementsOfClass<Level>();
            // With exactly one level on each side they are paired even when their names differ;
            // otherwise pairing needs an exact, case-sensitive name match.
            if (levelsSource.Count() == 1 && levelsDestination.Count() == 1)
            {
                elementIdMap.Add(levelsSource.Single().Id, levelsDestination.Single().Id);
            }
            else
            {
                foreach (Level levelSource in levelsSource)
                {
                    Level levelDestination = null;

                    // Two target levels with the same name make SingleOrDefault throw; the catch
                    // turns that into "no match" rather than picking one.
                    try
                    {
                        levelDestination = levelsDestination.SingleOrDefault(item => item.Name.Equals(levelSource.Name, StringComparison.Ordinal));
                    }
                    catch
                    {
                    }

                    if (levelDestination != null)
                    {
                        elementIdMap.Add(levelSource.Id, levelDestination.Id);
                    }
                }
            }
        }

        private void MapViews()
        {
            List<View> viewsPlanSource = GetSourceDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.FloorPlan).ToList();
            List<View> viewsPlanDestination = GetTargetDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.FloorPlan).ToList();
            // Same rule as levels: a lone floor plan on each side pairs regardless of name, else
            // names must match ordinally and uniquely.
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }
            else
            {
                foreach (View viewSource in viewsPlanSource)
                {
                    View viewDestination = null;

                    try
                    {
                        viewDestination = viewsPlanDestination.SingleOrDefault(item => item.Name.Equals(viewSource.Name, StringComparison.Ordinal));
                    }
                    catch
                    {
                    }

                    if (viewDestination != null)
                    {
                        elementIdMap.Add(viewSource.Id, viewDestination.Id);
                    }
                }
            }

            viewsPlanSource = GetSourceDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.CeilingPlan).ToList();
            viewsPlanDestination = GetTargetDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.CeilingPlan).ToList();
            // Ceiling plans and 3D views are paired only when each document has exactly one; there
            // is no name-based fallback for them.
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }

            viewsPlanSource = GetSourceDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.ThreeD).ToList();
            viewsPlanDestination = GetTargetDocument().GetElementsOfClass<View>().Where(item => item.ViewType == ViewType.ThreeD).ToList();
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }
        }

        /// <summary>
        /// Registers a pair found elsewhere. Registering the same source again is allowed only with
        /// the same target, which the True check asserts; a conflicting target is never written
        /// over.
        /// </summary>
        public void Register(ElementId sourceId, ElementId destinationId)
        {
            if (elementIdMap.ContainsKey(sourceId))
            {
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(elementIdMap[sourceId] == destinationId);
            }
            else
            {
                elementIdMap.Add(sourceId, destinationId);
            }
            return;
        }

        /// <summary>
        /// Returns null for a null or unmapped source id, and InvalidElementId for
        /// InvalidElementId, so an absent link stays absent in the target instead of turning into
        /// "unknown".
        /// </summary>
        public ElementId GetMappedId(ElementId sourceId)
        {
            ElementId destinationId = null;
            // The null check must come before the comparison with InvalidElementId so a null id
            // never reaches the dictionary, which throws on null keys.
            if (sourceId != null)
            {
                if (sourceId != ElementId.InvalidElementId)
                {
                    if (elementIdMap.ContainsKey(sourceId))
                    {
                        destinationId = elementIdMap[sourceId];
                    }
                }
                else
                {
                    destinationId = ElementId.InvalidElementId;
                }
            }
            return destinationId;
        }

        /// <summary>The copy's id, or the invalid id when the source id has none (the copier base's MapId).</summary>
        public ElementId MapId(ElementId sourceId) => GetMappedId(sourceId) ?? ElementId.InvalidElementId;

        /// <summary>
        /// Returns null when the element is null or has no mapped target id; the target element is
        /// always looked up in the target document, never the source one.
        /// </summary>

        public Element GetMappedElement(Element sourceElement)
        {
            Element destinationElement = null;
            if (sourceElement != null)
            {
                ElementId destinationId = GetMappedId(sourceElement.Id);
                // Target ids the call rejects, including the null returned for an unmapped source,
                // are not passed to GetElement, so an unmapped element yields null.
                if (!ElementIdExtensions.IsNullOrInvalid(destinationId))
                {
                    destinationElement = GetTargetDocument().GetElement(destinationId);
                }
            }
            return destinationElement;
        }
    }
}
