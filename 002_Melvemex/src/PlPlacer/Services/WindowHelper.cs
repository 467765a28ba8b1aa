/*
 * Removes the title bar icon of a WPF window by changing its native window through user32.
 * RemoveIcon gets the window handle and adds one bit to the extended style. It then sends the
 * set-icon message for both the small and the large icon with no icon.
 */
namespace PlPlacer.Services {
    using System;
    using System.Windows;
    using System.Windows.Interop;
    
    
    internal static class WindowHelper {
        
        [System.Runtime.InteropServices.DllImportAttribute("USER32.DLL", EntryPoint="GetWindowLong")]
        private static extern uint GetWindowLong(System.IntPtr hWnd, int index);
        
        [System.Runtime.InteropServices.DllImportAttribute("USER32.DLL", EntryPoint="SendMessage", SetLastError=true)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint message, System.IntPtr wParam, System.IntPtr lParam);
        
        [System.Runtime.InteropServices.DllImportAttribute("USER32.DLL", EntryPoint="SetWindowLong")]
        private static extern int SetWindowLong(System.IntPtr hWnd, int index, uint newLong);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveIcon(object window) {
            // The cast throws if the argument is not a Window, and the handle is zero until the
            // native window has been created.
            System.IntPtr handle = new System.Windows.Interop.WindowInteropHelper(((System.Windows.Window)(window))).Handle;
            // Index -20 selects the extended style; reading it first and OR-ing in the bit keeps
            // every style bit already set.
            uint extendedStyle = GetWindowLong(handle, -20);
            SetWindowLong(handle, -20, (extendedStyle | 1));
            // wParam 0 and then 1 select the small and large icon, and lParam zero clears each, so
            // neither is left to show.
            SendMessage(handle, 128, System.IntPtr.Zero, System.IntPtr.Zero);
            SendMessage(handle, 128, new System.IntPtr(1), System.IntPtr.Zero);
        }
    }
}
