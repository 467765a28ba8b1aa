/*
 * Keeps, for each document title, the order in which views were activated, so callers can ask for
 * a document's open views or its most recently active plan view. Initialize must run once at
 * startup. It creates the single instance and subscribes it to view activation, document close and
 * save-as events. Activation moves a view's id to the end of its document's list. Close and
 * save-as drop lists whose title no longer matches any open document. Instance stays null until
 * Initialize runs.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlPlacer
{
    public class ViewHistoryTracker
    {
        static ViewHistoryTracker instance;

        /// <summary>
        /// Keyed by document title rather than by document, so open documents with the same title
        /// share one list. The last entry is the most recently activated view.
        /// </summary>
        Dictionary<string, List<ElementId>> openViewIdsByDocument;

        public static ViewHistoryTracker Instance { get { return instance; } }

        ViewHistoryTracker()
        {
            openViewIdsByDocument = new Dictionary<string, List<ElementId>>();
        }

        public static void Initialize(UIControlledApplication application)
        {
            instance = new ViewHistoryTracker();
            application.ViewActivated += instance.OnViewActivated;
            application.ControlledApplication.DocumentClosed += instance.OnDocumentClosed;
            application.ControlledApplication.DocumentSavedAs += instance.OnDocumentSavedAs;
        }

        void OnViewActivated(object sender, ViewActivatedEventArgs args)
        {
            var title = args.Document.Title;
            RegisterActiveView(args.CurrentActiveView, title);
        }

        void OnDocumentClosed(object sender, Autodesk.Revit.DB.Events.DocumentClosedEventArgs args)
        {
            RemoveClosedDocuments(sender as Autodesk.Revit.ApplicationServices.Application);
        }

        void OnDocumentSavedAs(object sender, Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs args)
        {
            RemoveClosedDocuments(sender as Autodesk.Revit.ApplicationServices.Application);
            // Save-as changes the title, so the entry under the old title is removed first and the
            // active view is then registered under the new title.
            RegisterActiveView(args.Document.ActiveView, args.Document.Title);
        }

        void RegisterActiveView(View view, string documentTitle)
        {
             if(view != null)
            {
                var viewIds = GetOpenViewIds(documentTitle);
                // Removing before adding keeps each id at most once and moves a reactivated view
                // to the end of the list.
                viewIds.RemoveAll(item => item.Equals(view.Id));
                viewIds.Add(view.Id);
            }
        }

        void RemoveClosedDocuments(Autodesk.Revit.ApplicationServices.Application application)
        {
            if (application != null)
            {
                // Here titles are matched ignoring case, while the dictionary lookups elsewhere
                // use its default comparer.
                openViewIdsByDocument.Where(kvp => !application.Documents.Cast<Autodesk.Revit.DB.Document>().Any(item => String.Equals(item.Title, kvp.Key, StringComparison.OrdinalIgnoreCase))).Select(kvp => kvp.Key).ToList().ForEach(item => openViewIdsByDocument.Remove(item));
            }
        }

        List<ElementId> GetOpenViewIds(string documentTitle)
        {
            List<ElementId> viewIds = null;
            if (!openViewIdsByDocument.TryGetValue(documentTitle, out viewIds))
            {
                viewIds = new List<ElementId>();
                openViewIdsByDocument.Add(documentTitle, viewIds);
            }
            return viewIds;
        }

        List<View> GetOpenViews(Document document)
        {
            List<View> views = null;
            // A detached or untitled document has no usable title key, so only its current active
            // view is returned.
            if (document.IsDetached || String.IsNullOrEmpty(document.Title))
            {
                views = new List<View> { document.ActiveView };
            }
            else
            {
                // Ids whose elements no longer resolve to a View are dropped by OfType.
                views = GetOpenViewIds(document.Title).Select(item => document.GetElement(item)).OfType<View>().ToList();
            }
            return views;
        }

        public IEnumerable<View> GetOpenViewsForDocument(Document document)
        {
            return GetOpenViews(document);
        }

        public View GetLastSupportedView(Document document)
        {
            // Returns null when no tracked view passes IsPlanView.
            return GetOpenViews(document).LastOrDefault(item => TempSolution.ViewTypeExtensions.IsPlanView(item.ViewType));
        }
    }
}
