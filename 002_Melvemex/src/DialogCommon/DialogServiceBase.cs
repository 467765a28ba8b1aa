using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;

namespace DialogCommon
{
    /// <summary>
    /// Common part of the dialog services: the host window the dialogs are owned by and the
    /// dialogs currently open.
    /// </summary>
    public abstract class DialogServiceBase
    {
        protected IntPtr OwnerWindowHandle { get; set; }

        protected List<Window> OpenWindows { get; } = new List<Window>();

        /// <summary>Makes the host window (if one was given) the owner of the dialog.</summary>
        protected void SetOwner(Window window)
        {
            if (OwnerWindowHandle != IntPtr.Zero)
            {
                new WindowInteropHelper(window).Owner = OwnerWindowHandle;
            }
        }
    }
}
