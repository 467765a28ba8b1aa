/*
 * Strips the icon from a WPF window's title bar through Win32 calls. It adds an extended window
 * style to the native handle and then sends WM_SETICON with null icons.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
namespace PlPlacer.Interop
{
    static class WindowIconHelper
    {
        #region W3 Imports
        [DllImport("USER32.DLL", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr windowHandle, uint message, IntPtr wParam, IntPtr lParam);
        [DllImport("USER32.DLL", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr windowHandle, int index, uint newValue);
        [DllImport("USER32.DLL", EntryPoint = "GetWindowLong")]
        private static extern uint GetWindowLong(IntPtr windowHandle, int index);
        #endregion

        private const int GwlExStyle = -20;
        private const uint WmSetIcon = 128u;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveIcon(object instance)
        {
            // The cast throws if instance is not a Window. Handle is IntPtr.Zero until the
            // window's native handle exists, so call this only after the handle has been created.
            var handle = new WindowInteropHelper((Window)instance).Handle;
            // Reading the current style first keeps the other extended style bits when the flag is
            // ORed in.
            var extendedStyle = GetWindowLong(handle, GwlExStyle);
            SetWindowLong(handle, GwlExStyle, extendedStyle | 1u); // |= WS_EX_DLGMODALFRAME

            // Clear the small and the large window icon.
            SendMessage(handle, WmSetIcon, IntPtr.Zero, IntPtr.Zero);
            SendMessage(handle, WmSetIcon, new IntPtr(0x00000001), IntPtr.Zero);
        }
    }
}
