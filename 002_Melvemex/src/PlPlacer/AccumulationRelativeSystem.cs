/*
 * Turns an element list into ordered groups. Accumulation fittings that the grouping system
 * reports as connected are merged into one group, placed where its first member appears in the
 * input. Every other element, including null entries, gets its own single-item group.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PlPlacer
{
    public class AccumulationRelativeSystem : IAccumulationRelativeSystem
    {
        private readonly IElementGroupingSystem _groupingSystem;

        private readonly IAccumulationAbsoluteSystem _absoluteSystem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccumulationRelativeSystem(IAccumulationAbsoluteSystem absoluteSystem, IElementGroupingSystem groupingSystem)
        {
            if (absoluteSystem == null)
            {
                throw new ArgumentNullException(StringDecoder.Instance.Decode(14254));
            }
            if (groupingSystem == null)
            {
                throw new ArgumentNullException(StringDecoder.Instance.Decode(14352));
            }
            _absoluteSystem = absoluteSystem;
            _groupingSystem = groupingSystem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<List<Element>> GroupElements(IList<Element> elements)
        {
            if (elements == null)
            {
                throw new ArgumentNullException(StringDecoder.Instance.Decode(14402));
            }
            // Clears cached classifications so this call reflects the document as it is now.
            _absoluteSystem.ResetCache();
            // Only accumulation fittings are sent for grouping; pipes and other elements stay
            // singletons.
            List<Element> accumulationElements = elements.Where(IsAccumulationFitting).ToList();
            List<List<Element>> groups = _groupingSystem.GroupConnectedElements(accumulationElements);
            // A null result from the grouping system is passed straight back to the caller.
            if (groups == null)
            {
                return null;
            }
            // Keyed by list reference, because List does not override equality; maps a group to
            // its position in result.
            Dictionary<List<Element>, int> groupIndices = new Dictionary<List<Element>, int>();
            List<List<Element>> result = new List<List<Element>>();
            foreach (Element element in elements)
            {
                if (element == null)
                {
                    // A null input gets its own placeholder group, so it still has an entry in the
                    // result.
                    result.Add(new List<Element> { null });
                    continue;
                }
                // Linear search by id. For input [A, P, B], where A and B are fittings grouped
                // together, the result is [[A, B], [P]].
                List<Element> group = groups.FirstOrDefault((List<Element> li) => li.Select((Element e) => e.Id).Contains(element.Id));
                if (group != null)
                {
                    if (groupIndices.ContainsKey(group))
                    {
                        result[groupIndices[group]].Add(element);
                        continue;
                    }
                    result.Add(new List<Element> { element });
                    groupIndices.Add(group, result.Count - 1);
                }
                else
                {
                    // Elements outside every connected group become singletons in input order.
                    result.Add(new List<Element> { element });
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAccumulationFitting(Element element)
        {
            return element != null && _absoluteSystem.IsAccumulationFitting(element.Id);
        }
    }
}
