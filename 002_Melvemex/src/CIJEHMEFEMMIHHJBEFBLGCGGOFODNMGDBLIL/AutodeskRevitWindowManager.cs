using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// Base of the add-in's window manager: dialogs and message boxes are owned by Revit's main
    /// window (its handle is given to the constructor), and the modal dialogs open at a time are
    /// kept in _modalWindows by the derived views.
    /// </summary>
    public class AutodeskRevitWindowManager : LEGBPLHNPODCIMKKPKPDKAIKMOAFBJDEAMJB
    {
        /// <summary>The modal dialogs shown and not yet closed, in the order they were opened.</summary>
        protected readonly List<Window> _modalWindows = new List<Window>();

        public AutodeskRevitWindowManager(nint mainWindowHandle) : base(mainWindowHandle)
        {
        }

        /// <summary>
        /// Makes Revit's main window the owner of a dialog about to be shown (it then stays in front
        /// of Revit and opens centred on it) and restores a window left minimised.
        /// </summary>
        protected void CorrectWindowState(Window window)
        {
            if (OwnerHandle != 0 && window.Owner == null)
            {
                new WindowInteropHelper(window).Owner = OwnerHandle;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }
        }
    }

    /// <summary>
    /// The window manager as the client layer knows it (implemented by AddInWindowManager). No member of it is
    /// called through this interface in the tree.
    /// </summary>
    public interface IClientWindowManager
    {
    }
}
