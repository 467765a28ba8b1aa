using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using BrarivoPlPlacer.Revit;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The add-in's ribbon placement: its own tab when Revit allows one, else the standard add-ins tab.</summary>
    public class RibbonTests
    {
        private readonly UIControlledApplication ui = new UIControlledApplication { ControlledApplication = new ControlledApplication() };

        [Fact]
        public void PanelIsMadeOnTheNamedTabOnceAndFoundAgainWhateverTheCase()
        {
            var ribbon = new RibbonAPI(ui, "Placer");

            RibbonPanel panel = ribbon.GetOrCreateRibbonPanel("Brand", "Pipes");

            Assert.Same(panel, ribbon.GetOrCreateRibbonPanel("Brand", "PIPES"));
            Assert.Same(panel, Assert.Single(ui.GetRibbonPanels("Brand")));
            Assert.Empty(ui.GetRibbonPanels());
        }

        [Fact]
        public void WithoutRoomForANewTabThePanelGoesToTheAddInsTabAndTheRequestIsReported()
        {
            for (int i = 0; i < UIControlledApplication.MaxRibbonTabs; i++)
            {
                ui.CreateRibbonTab("Tab" + i);
            }
            // the add-ins tab is found by its id, a hidden string (199810): the stand-in's placeholder for it
            var addIns = new Autodesk.Windows.RibbonTab { Id = "str_199810", Title = "Add-Ins", IsVisible = false };
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(addIns);
            try
            {
                var ribbon = new RibbonAPI(ui, "Placer");
                RibbonTabCreateRequestEventArgs request = null;
                ribbon.RibbonTabCreateRequested += (s, e) => request = e;

                RibbonPanel panel = ribbon.GetOrCreateRibbonPanel("Brand", "Pipes");

                Assert.Same(panel, Assert.Single(ui.GetRibbonPanels()));
                Assert.True(addIns.IsVisible);
                Assert.Equal("Brand", request.GetTabName());
                Assert.Equal(addIns.Id, request.GetPlacedTabId());
            }
            finally
            {
                Autodesk.Windows.ComponentManager.Ribbon.Tabs.Remove(addIns);
            }
        }
    }
}
