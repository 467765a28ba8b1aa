// Plain stand-in for the Revit UI API (Revit can't be had here): the add-in entry interfaces
// (external commands, applications and event handlers) and what Revit hands them.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class UIControlledApplication
    {
        public ControlledApplication ControlledApplication { get; set; }

        public event System.EventHandler<Autodesk.Revit.UI.Events.ViewActivatedEventArgs> ViewActivated;

        public event System.EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs> Idling;

        /// <summary>Raises Idling as Revit does when it has nothing else to do.</summary>
        public void RaiseIdling(Autodesk.Revit.UI.Events.IdlingEventArgs args) => Idling?.Invoke(this, args);

        /// <summary>True when the add-in is loaded after Revit has started (as set).</summary>
        public bool IsLateAddinLoading { get; set; }

        /// <summary>The id of the add-in being started (as set).</summary>
        public AddInId ActiveAddInId { get; set; }

        // Ribbon tabs made by add-ins, with their panels; the key "" is the standard Add-Ins tab.
        private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<RibbonPanel>> tabs =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<RibbonPanel>> { { string.Empty, new System.Collections.Generic.List<RibbonPanel>() } };

        /// <summary>Revit allows add-ins at most 20 custom tabs.</summary>
        public const int MaxRibbonTabs = 20;

        public void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName) || tabs.ContainsKey(tabName))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The tab name is empty or already used.");
            }
            if (tabs.Count - 1 >= MaxRibbonTabs)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("No more ribbon tabs can be made.");
            }
            tabs[tabName] = new System.Collections.Generic.List<RibbonPanel>();
        }

        public System.Collections.Generic.List<RibbonPanel> GetRibbonPanels() => new System.Collections.Generic.List<RibbonPanel>(tabs[string.Empty]);

        /// <summary>The tabs add-ins made, in no set order (the stand-in's view of the ribbon, for a host that shows it).</summary>
        public System.Collections.Generic.IEnumerable<string> RibbonTabNames => System.Linq.Enumerable.Where(tabs.Keys, name => name.Length > 0);

        public System.Collections.Generic.List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            if (string.IsNullOrEmpty(tabName) || !tabs.ContainsKey(tabName))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("There is no tab '" + tabName + "'.");
            }
            return new System.Collections.Generic.List<RibbonPanel>(tabs[tabName]);
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => AddPanel(string.Empty, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (string.IsNullOrEmpty(tabName) || !tabs.ContainsKey(tabName))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("There is no tab '" + tabName + "'.");
            }
            return AddPanel(tabName, panelName);
        }

        private RibbonPanel AddPanel(string tabName, string panelName)
        {
            if (string.IsNullOrEmpty(panelName) || tabs[tabName].Exists(p => p.Name == panelName))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The panel name is empty or already used on the tab.");
            }
            RibbonPanel panel = new RibbonPanel { Name = panelName, Title = panelName };
            tabs[tabName].Add(panel);
            return panel;
        }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : System.EventArgs
    {
        public Document Document { get; set; }
        public View CurrentActiveView { get; set; }
    }
    /// <summary>Arguments of the Idling event.</summary>
    public class IdlingEventArgs : System.EventArgs
    {
    }
}
