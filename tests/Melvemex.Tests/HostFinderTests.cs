using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitModelTools;
using PlPlacer;
using Xunit;
using FloorFinder = RevitModelTools.FloorHostFinder;

namespace Melvemex.Tests
{
    /// <summary>The view history Revit's view events feed, and the floor finder that searches the level of its last plan view.</summary>
    public class HostFinderTests
    {
        private readonly Application app = new Application();
        private readonly UIControlledApplication ui = new UIControlledApplication { ControlledApplication = new ControlledApplication() };
        private readonly Document doc;

        public HostFinderTests()
        {
            doc = new Document { Title = "Project1", Application = app };
            app.Documents.Insert(doc);
            ViewHistoryTracker.Initialize(ui);
        }

        /// <summary>Raises an event of the stand-in as Revit does: its handlers are called with the sender and arguments.</summary>
        private static void Raise(object source, string name, object sender, System.EventArgs args) =>
            ((System.Delegate)source.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(source))?.DynamicInvoke(sender, args);

        private View Activate(View view, Document document = null)
        {
            Raise(ui, nameof(ui.ViewActivated), ui, new ViewActivatedEventArgs { Document = document ?? doc, CurrentActiveView = view });
            return view;
        }

        private Floor FloorOn(Level level)
        {
            var face = new PlanarFace { Origin = new XYZ(0, 0, level.Elevation) };
            var solid = new Solid();
            solid.Faces.Add(face);
            return new Floor(doc)
            {
                LevelId = level.Id,
                Category = new Category { Id = new ElementId((int)BuiltInCategory.OST_Floors) },
                Geometry = new GeometryElement { solid }
            };
        }

        [Fact]
        public void FloorFinderSearchesTheLevelOfTheLastActivatedPlanView()
        {
            var ground = new Level(doc) { Elevation = 0 };
            var upper = new Level(doc) { Elevation = 10 };
            Floor groundFloor = FloorOn(ground);
            Floor upperFloor = FloorOn(upper);
            View groundPlan = Activate(new View(doc) { ViewType = ViewType.FloorPlan, GenLevel = ground });
            Activate(new View(doc) { ViewType = ViewType.FloorPlan, GenLevel = upper });
            Activate(new View3D(doc));

            // the 3D view is newer, but only plan views count: the upper plan is the last one
            Assert.Same(upperFloor, new FloorFinder(doc).FindHost(new XYZ(1, 1, 2)).GetHost());

            // activating a view again moves it to the end of the history
            Activate(groundPlan);
            Assert.Same(groundFloor, new FloorFinder(doc).FindHost(new XYZ(1, 1, 2)).GetHost());
        }

        [Fact]
        public void HistoryForgetsClosedDocumentsAndFollowsASaveAs()
        {
            View plan = Activate(new View(doc) { ViewType = ViewType.CeilingPlan });
            var other = new Document { Title = "Other", Application = app };
            Activate(new View(other) { ViewType = ViewType.FloorPlan }, other);

            // "Other" was never opened in the session, so a close drops its history
            Raise(ui.ControlledApplication, nameof(ui.ControlledApplication.DocumentClosed), app, new Autodesk.Revit.DB.Events.DocumentClosedEventArgs());
            Assert.Empty(ViewHistoryTracker.Instance.GetOpenViewsForDocument(other));
            Assert.Same(plan, ViewHistoryTracker.Instance.GetLastSupportedView(doc));

            // after a save-as the history is kept under the new title, starting from the active view
            doc.Title = "Project2";
            doc.ActiveView = plan;
            Raise(ui.ControlledApplication, nameof(ui.ControlledApplication.DocumentSavedAs), app, new Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs { Document = doc });
            Assert.Same(plan, ViewHistoryTracker.Instance.GetLastSupportedView(doc));
        }

        [Fact]
        public void DetachedDocumentOffersOnlyItsActiveView()
        {
            Activate(new View(doc) { ViewType = ViewType.FloorPlan });
            var active = new View3D(doc);
            doc.IsDetached = true;
            doc.ActiveView = active;

            Assert.Equal(new[] { active }, ViewHistoryTracker.Instance.GetOpenViewsForDocument(doc));
            Assert.Null(ViewHistoryTracker.Instance.GetLastSupportedView(doc));
        }
    }
}
