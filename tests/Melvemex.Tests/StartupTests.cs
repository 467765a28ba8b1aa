using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using UpdateServices;
using RevitServices;
using Melvemex.Platform.Container;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// The shared startup's update-status handling: its handler leaves the update client at shutdown, and
    /// when the update status changes it hides the buttons other installed copies of the add-in put on
    /// the panel, but not this copy's. (OnStartup itself needs WPF, which does not run here.)
    /// </summary>
    public class StartupTests
    {
        private class UpdateClient : IUpdateClient
        {
            public readonly List<EventHandler> Detached = new List<EventHandler>();
            public void AddStatusChangedHandler(EventHandler handler) { }
            public void RemoveStatusChangedHandler(EventHandler handler) { Detached.Add(handler); }
            public System.Net.Http.DelegatingHandler WrapHandler(System.Net.Http.HttpMessageHandler innerHandler) => null;
        }

        private class WindowManager : CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager
        {
            public readonly List<string> Calls = new List<string>();
            public Melvemex.UIPlPlacer.Client.UL.ViewModels.SettingsViewModel SettingsView(IList<Melvemex.PlPlacer.TransferLayer.DTOLocalizationTranslation> language) => throw new NotSupportedException();
            public Melvemex.UIPlPlacer.Client.UL.ViewModels.MainFormViewModel ApplicationView() => throw new NotSupportedException();
            public Melvemex.UIPlPlacer.Client.UL.ViewModels.SchedulesViewModel SchedulesView(bool newAvailable, List<string> validSchedules) => throw new NotSupportedException();
            public Melvemex.UIPlPlacer.Client.UL.ViewModels.TagsViewModel TagsView() => throw new NotSupportedException();
            public void CloseModals() { }
            public void CloseApplicationView() { }
            public void ShowContentBrowser() { }
            public void CloseOpenDialogs() { Calls.Add("close dialogs"); }
            public void CloseContentBrowser() { Calls.Add("close browser"); }
            public NodeSolverViewModels.SolutionSelectionViewModel EvalView(Melvemex.NodeSolver.TransferLayer.DTO.DTOVirtualNodeSolution solution) => throw new NotSupportedException();
        }

        [Fact]
        public void OnShutdownDetachesTheUpdateStatusHandlerAndTheStatusChangeHidesOnlyTheOtherCopiesButtons()
        {
            var client = new UpdateClient();
            var windows = new WindowManager();
            ServiceRegistry.GetInstance().Register(ContainerKeys.Default, typeof(IUpdateClient), client);
            ServiceRegistry.GetInstance().Register(ContainerKeys.Default, typeof(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager), windows);
            var revit = new UIControlledApplication { ControlledApplication = new ControlledApplication() };

            Assert.Equal(Result.Succeeded, PlacerStartup.OnShutdown(revit));
            EventHandler onClientEvent = Assert.Single(client.Detached);

            // what OnStartup keeps for the handler: Revit's application and the UI thread's dispatcher
            // (the tab, panel and the copies' name patterns are hidden strings: the stand-in's placeholders)
            revit.CreateRibbonTab("str_10042");
            RibbonPanel panel = revit.CreateRibbonPanel("str_10042", "str_1160");
            // (the buttons are plain ribbon items here: a button's WPF images don't load without WPF)
            var own = new RibbonItem { Name = "str_10066" };
            var other = new RibbonItem { Name = "STR_16184 of another copy" };
            var otherPushButton = new RibbonItem { Name = "str_16196 of another copy" };
            panel.Items.AddRange(new[] { own, other, otherPushButton });
            typeof(PlacerStartup).GetField("application", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, revit);
            typeof(PlacerStartup).GetField("dispatcher", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Dispatcher.CurrentDispatcher);

            onClientEvent(client, EventArgs.Empty);
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);

            Assert.Equal(2, client.Detached.Count);
            Assert.True(own.Visible);
            Assert.False(other.Visible);
            Assert.False(otherPushButton.Visible);
            Assert.Equal(new[] { "close dialogs", "close browser" }, windows.Calls);
        }
    }
}
