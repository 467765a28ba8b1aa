/*
 * Strips the icon from a WPF window's title bar by calling Win32 through P/Invoke on the window's
 * native handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace WindowHelpers
{
	internal static class WindowIconRemover
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveIcon(object target)
		{
			Window window = (Window)target;
			// Handle is zero until the native window exists, so call this after it is created,
			// e.g. from SourceInitialized.
			IntPtr handle = new WindowInteropHelper(window).Handle;
			// Index -20 is GWL_EXSTYLE; OR-ing in 1 (WS_EX_DLGMODALFRAME) keeps the other extended
			// styles.
			uint exStyle = WindowIconRemover.GetWindowLong(handle, -20);
			WindowIconRemover.SetWindowLong(handle, -20, exStyle | 1u);
			// Message 128 is WM_SETICON; a zero icon clears the small (0) and then the big (1)
			// icon.
			WindowIconRemover.SendMessage(handle, 128U, IntPtr.Zero, IntPtr.Zero);
			WindowIconRemover.SendMessage(handle, 128U, new IntPtr(1), IntPtr.Zero);
		}

		[DllImport("USER32.DLL", EntryPoint = "GetWindowLong")]
		private static extern uint GetWindowLong(IntPtr hwnd, int index);

		[DllImport("USER32.DLL", EntryPoint = "SendMessage", SetLastError = true)]
		private static extern IntPtr SendMessage(IntPtr windowHandle, uint message, IntPtr wordValue, IntPtr longValue);

		[DllImport("USER32.DLL", EntryPoint = "SetWindowLong")]
		private static extern int SetWindowLong(IntPtr hwnd, int index, uint value);
	}
}
