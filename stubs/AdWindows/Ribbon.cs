// Plain stand-in for AdWindows.dll (the ribbon library that ships with Revit; it can't be had
// here): the component manager, the ribbon and its tabs. The ribbon holds the tabs put on it.
using System;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();

        /// <summary>Handle of the host's main window; there is no host window here.</summary>
        public static IntPtr ApplicationWindow => IntPtr.Zero;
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
