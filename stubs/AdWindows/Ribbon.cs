// Plain stand-in for AdWindows.dll (the ribbon library that ships with Revit; it can't be had
// here): the component manager, the ribbon and its tabs. The ribbon holds the tabs put on it; Revit's
// main window is a hidden Windows Forms window made on first use (it needs a display: xvfb-run -a).
using System;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();

        private static readonly Lazy<System.Windows.Forms.Form> mainWindow = new Lazy<System.Windows.Forms.Form>(() => new System.Windows.Forms.Form { ShowInTaskbar = false });

        /// <summary>Handle of the host's main window: a hidden window that stands in for Revit's.</summary>
        public static IntPtr ApplicationWindow => mainWindow.Value.Handle;
    }

    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new ObservableCollection<RibbonTab>();
    }

    public class RibbonTab
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public bool IsVisible { get; set; } = true;
    }
}
