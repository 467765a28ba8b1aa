using System;
using System.Collections.Generic;
using System.Windows;

namespace PlacerCore
{
    /// <summary>Shows the add-in's update prompt (UpdateDialogService): release page address, product name, installed and new version.</summary>
    internal interface IUpdateDialogService
    {
        void ShowUpdateDialog(string url, string name, Version currentVersion, Version newVersion);
    }

    /// <summary>
    /// Base of the dialog services: the dialogs a service has open are kept in OpenWindows while
    /// they are shown, and each is prepared the same way before it is shown.
    /// </summary>
    internal abstract class WindowServiceBase
    {
        protected List<Window> OpenWindows { get; } = new List<Window>();

        /// <summary>
        /// Centres a dialog on the application's main window and makes that window its owner,
        /// when the process has one (inside Revit it has none, so the owner stays unset).
        /// </summary>
        protected void PrepareWindow(Window window)
        {
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null && !ReferenceEquals(mainWindow, window) && window.Owner == null)
            {
                window.Owner = mainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }
    }
}
