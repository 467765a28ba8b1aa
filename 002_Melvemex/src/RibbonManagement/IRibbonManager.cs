using System;

namespace RibbonManagement
{
    public interface IRibbonManager
    {
        event EventHandler<CommandRequestedEventArgs> CommandRequested;
        /// <summary>
        /// The panel is named by its tab and its title, and RemovePanel must be called with the
        /// same pair.
        /// </summary>
        Autodesk.Revit.UI.RibbonPanel GetOrCreatePanel(string tabName, string panelTitle);
        void RemovePanel(string tabName, string panelTitle);
    }
}
