/*
 * Classifies Revit elements as accumulation fittings or accumulation pipes and remembers each
 * answer per element id. A family instance counts as a fitting when its name contains a fixed
 * decoded substring. A pipe counts when any element joined to one of its End connectors is such a
 * fitting, so pipe checks also fill the fitting cache. AreAccumulationPair combines both checks.
 * Answers are reused until ResetCache is called.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PlPlacer
{
    public class AccumulationAbsoluteSystem : IAccumulationAbsoluteSystem
    {
        private readonly Document _document;

        /// <summary>
        /// Only End connectors of a pipe are inspected when looking for neighbouring fittings.
        /// </summary>
        private readonly HashSet<ConnectorType> _connectorTypes;

        /// <summary>
        /// Memoized fitting answers by element id; ids that are not family instances are stored as
        /// false too.
        /// </summary>
        private Dictionary<ElementId, bool> _fittingCache;

        private Dictionary<ElementId, bool> _pipeCache;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccumulationAbsoluteSystem(Document document)
        {
            _connectorTypes = new HashSet<ConnectorType> { ConnectorType.End };
            _fittingCache = new Dictionary<ElementId, bool>();
            _pipeCache = new Dictionary<ElementId, bool>();
            if (document == null)
            {
                throw new ArgumentNullException(StringDecoder.Instance.Decode(11056));
            }
            _document = document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAccumulationElement(ElementId elementId)
        {
            return IsAccumulationFitting(elementId) || IsAccumulationPipe(elementId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAccumulationPipe(ElementId elementId)
        {
            bool result;
            // A cached answer returns without a document lookup, even if the element has since
            // changed.
            if (_pipeCache.TryGetValue(elementId, out result))
            {
                return result;
            }
            Pipe pipe = _document.GetElement(elementId) as Pipe;
            if (pipe == null)
            {
                _pipeCache.Add(elementId, false);
                return false;
            }
            // For each non-null End connector on the pipe, find the End connector on another
            // element that it is joined to, and keep that connector's owning element.
            List<Element> owners = ConnectorHelper.Instance.GetConnectors(pipe, _connectorTypes).Where((Connector c) => c != null).Select((Connector c) => GetConnectedConnector(c, ConnectorType.End)).Where((Connector c) => c != null).Select((Connector c) => c.Owner)
                .ToList();
            // A pipe with no joined neighbours at its ends is never an accumulation pipe.
            if (owners.Count == 0)
            {
                _pipeCache.Add(elementId, false);
                return false;
            }
            // Only family-instance neighbours are tested, and each test goes through the fitting
            // cache.
            result = owners.OfType<FamilyInstance>().Any(IsAccumulationFittingInstance);
            _pipeCache.Add(elementId, result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAccumulationFitting(ElementId elementId)
        {
            bool result;
            if (_fittingCache.TryGetValue(elementId, out result))
            {
                return result;
            }
            FamilyInstance familyInstance = _document.GetElement(elementId) as FamilyInstance;
            if (familyInstance == null)
            {
                _fittingCache.Add(elementId, false);
                return false;
            }
            // Case-sensitive substring match on the instance name.
            result = ((Element)familyInstance).Name.Contains(StringDecoder.Instance.Decode(14332));
            _fittingCache.Add(elementId, result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AreAccumulationPair(ElementId first, ElementId second)
        {
            // All four checks run every time, so both caches get entries for both ids. A fitting
            // paired with a fitting or with a pipe in either order returns true, and two pipes
            // return false.
            bool firstIsFitting = IsAccumulationFitting(first);
            bool secondIsFitting = IsAccumulationFitting(second);
            bool firstIsPipe = IsAccumulationPipe(first);
            bool secondIsPipe = IsAccumulationPipe(second);
            bool bothFittings = firstIsFitting && secondIsFitting;
            bool fittingAndPipe = firstIsFitting && secondIsPipe;
            bool pipeAndFitting = firstIsPipe && secondIsFitting;
            return bothFittings || pipeAndFitting || fittingAndPipe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetCache()
        {
            // Fresh dictionaries drop every memoized answer, so the next queries re-read the
            // document.
            _pipeCache = new Dictionary<ElementId, bool>();
            _fittingCache = new Dictionary<ElementId, bool>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Connector GetConnectedConnector(Connector connector, ConnectorType connectorType)
        {
            Connector result = null;
            foreach (Connector reference in connector.AllRefs)
            {
                // The first reference on a different element with the requested type that is
                // actually connected wins; later matches are ignored.
                if (reference != null && reference.Owner.Id.IntegerValue != connector.Owner.Id.IntegerValue && reference.ConnectorType == connectorType && reference.IsConnectedTo(connector))
                {
                    result = reference;
                    break;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAccumulationFittingInstance(FamilyInstance familyInstance)
        {
            // Adapter that lets LINQ Any run the cached fitting check on a neighbouring family
            // instance.
            return IsAccumulationFitting(((Element)familyInstance).Id);
        }
    }
}
