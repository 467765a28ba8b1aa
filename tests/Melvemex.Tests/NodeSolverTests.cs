using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BrarivoPlPlacer.Regular.Release._2023._3._1._1;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// The node solver's rules that run without WPF: which selection it solves. (Its nodes and solutions carry WPF 3D types,
    /// so the solving and placing themselves can't load here.)
    /// </summary>
    public class NodeSolverTests
    {
        [Fact]
        public void SelectionIsSolvedOnlyInA3DViewAndOnlyForElementsWithConnectors()
        {
            var doc = new Document();
            var uiDocument = new UIDocument(doc);
            var pipe = new MEPCurve(doc);
            var level = new Level(doc);
            uiDocument.Selection.SetElementIds(new[] { pipe.Id, level.Id });

            doc.ActiveView = new View(doc) { ViewType = ViewType.ProjectBrowser };
            new FilteringSelection(uiDocument).GetSelectedElementsId(out FilteringSelection.EActionStatus status);
            Assert.Equal(FilteringSelection.EActionStatus.ActionStatusWrongView, status);

            doc.ActiveView = new View(doc) { ViewType = ViewType.FloorPlan };
            Assert.Empty(new FilteringSelection(uiDocument).GetSelectedElementsId(out status));
            Assert.Equal(FilteringSelection.EActionStatus.ActionStatusView3D, status);

            doc.ActiveView = new View3D(doc);
            Assert.Equal(new[] { pipe.Id }, new FilteringSelection(uiDocument).GetSelectedElementsId(out status));
            Assert.Equal(FilteringSelection.EActionStatus.ActionStatusOk, status);

            uiDocument.Selection.SetElementIds(new[] { level.Id });
            Assert.Empty(new FilteringSelection(uiDocument).GetSelectedElementsId(out status));
            Assert.Equal(FilteringSelection.EActionStatus.ActionStatusNoVirtualNodesSelected, status);
        }
    }
}
