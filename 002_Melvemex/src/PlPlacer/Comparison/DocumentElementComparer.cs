/*
 * Compares the elements of two Revit documents by UniqueId and sorts them into matched pairs,
 * elements found only in the first document, and elements found only in the second. Each
 * document's element list is collected on first request and then cached. Calling any of the three
 * result getters runs the comparison, which fills all three result lists together. Later calls
 * reuse those lists even if the documents change.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlPlacer.Comparison
{
    public class DocumentElementComparer
    {
        private Document _firstDocument;

        private Document _secondDocument;

        private List<Element> _firstElements;

        private List<Element> _secondElements;

        private List<Element> _onlyInFirst;

        private List<Element> _onlyInSecond;

        private List<Tuple<Element, Element>> _matchingPairs;

        public List<Element> GetFirstElements()
        {
            // Collected once; Compare reuses this list for every lookup.
            if (_firstElements == null)
            {
                _firstElements = ElementCollector.CollectElements(_firstDocument).ToList();
            }
            return _firstElements;
        }

        public List<Element> GetSecondElements()
        {
            if (_secondElements == null)
            {
                _secondElements = ElementCollector.CollectElements(_secondDocument).ToList();
            }
            return _secondElements;
        }

        public List<Element> GetOnlyInFirst()
        {
            if (_onlyInFirst == null)
            {
                Compare();
            }
            return _onlyInFirst;
        }

        public List<Element> GetOnlyInSecond()
        {
            if (_onlyInSecond == null)
            {
                Compare();
            }
            return _onlyInSecond;
        }

        public List<Tuple<Element, Element>> GetMatchingPairs()
        {
            if (_matchingPairs == null)
            {
                Compare();
            }
            return _matchingPairs;
        }

        public DocumentElementComparer(Document firstDocument, Document secondDocument)
        {
            _firstDocument = firstDocument;
            _secondDocument = secondDocument;
        }

        /// <summary>
        /// For example, if the first document holds A and B and the second holds B and C, the
        /// result is pair (B, B), only-in-first A, and only-in-second C. Each element scans the
        /// whole of the other list.
        /// </summary>
        private void Compare()
        {
            _matchingPairs = new List<Tuple<Element, Element>>();
            _onlyInFirst = new List<Element>();
            _onlyInSecond = new List<Element>();
            foreach (Element element1 in GetFirstElements())
            {
                // SingleOrDefault throws if two elements in the second document share this
                // UniqueId, and it returns null when none does.
                Element element2 = GetSecondElements().SingleOrDefault((Element item) => item.UniqueId.Equals(element1.UniqueId));
                if (element2 != null)
                {
                    _matchingPairs.Add(new Tuple<Element, Element>(element1, element2));
                }
                else
                {
                    _onlyInFirst.Add(element1);
                }
            }
            foreach (Element element2 in GetSecondElements())
            {
                // Only absence matters here, because matches were already recorded in the first
                // pass.
                if (GetFirstElements().SingleOrDefault((Element item) => item.UniqueId.Equals(element2.UniqueId)) == null)
                {
                    _onlyInSecond.Add(element2);
                }
            }
        }
    }
}
