/*
 * Removes the title-bar icon from a WPF window through Win32 calls. It reads the window's extended
 * style, adds the dialog-modal-frame flag, and then sends WM_SETICON twice with a null icon handle
 * to clear the small and big icons.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Melvemex.AppsStore.Interop
{
   internal static class HwndSourceHelper
   {
      private const int GWL_EXSTYLE = -20;
      private const uint WS_EX_DLGMODALFRAME = 0x0001;
      private const uint WM_SETICON = 0x0080;
      private const int ICON_BIG = 1;

      [DllImport("USER32.DLL", EntryPoint = "GetWindowLong")]
      private static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

      [DllImport("USER32.DLL", EntryPoint = "SendMessage", SetLastError = true)]
      private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

      [DllImport("USER32.DLL", EntryPoint = "SetWindowLong")]
      private static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

      internal static void RemoveIcon(object sender)
      {
         // The sender must be a Window or the cast throws. Handle stays zero until the native
         // window exists, so this belongs after the window is shown, as with the content-rendered
         // command that calls it.
         IntPtr hwnd = new WindowInteropHelper((Window)sender).Handle;
         uint extendedStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
         // OR-ing keeps every existing extended style and only adds the frame flag.
         SetWindowLong(hwnd, (int)GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);
         // wParam zero selects the small icon; the next call clears the big one.
         SendMessage(hwnd, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
         SendMessage(hwnd, WM_SETICON, new IntPtr(ICON_BIG), IntPtr.Zero);
      }
   }
}
