/*
 * Shows an update window as a modal dialog whose viewmodel holds the app name and two versions,
 * while its embedded browser loads the given address. The dialog is owned by the foreground WPF
 * window unless PrepareWindow already set an owner, and it sits in the inherited OpenWindows
 * collection only while it is open.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using SCBLFolderSystem;
using Melvemex.AutoUpdate.MVVM;
using Melvemex.Applications.AutoUpdate;
using PlacerCore;
using RuntimeSupport;

namespace PlacerServices
{
	internal class UpdateDialogService : WindowServiceBase, IUpdateDialogService
	{
		[DllImport("USER32.DLL", EntryPoint = "GetForegroundWindow")]
		private static extern IntPtr GetForegroundWindow();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IUpdateDialogService.ShowUpdateDialog(string a, string b, Version c, Version d)
		{
			// The viewmodel receives d before c, the reverse of the parameter order.
			UpdateWindow autoUpdateWindow = new UpdateWindow
			{
				DataContext = new AutoUpdateWindowViewModel(d.ToString(), c.ToString())
				{
					AppName = b
				}
			};
			// new Uri(a) throws for a relative or malformed address before any dialog appears.
			autoUpdateWindow.webBrowser.Navigate(new Uri(a));
			this.ShowOwnedDialog(autoUpdateWindow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Window GetForegroundWpfWindow()
		{
			Window result = null;
			IntPtr intPtr = UpdateDialogService.GetForegroundWindow();
			if (intPtr != IntPtr.Zero)
			{
				// FromHwnd returns null for a foreground window that is not a WPF window of this
				// process, which leaves the dialog without an owner.
				System.Windows.Interop.HwndSource hwndSource = System.Windows.Interop.HwndSource.FromHwnd(intPtr);
				result = (Window)((hwndSource != null) ? hwndSource.RootVisual : null);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOwnedDialog(Window a)
		{
			this.PrepareWindow(a);
			if (a.Owner == null)
			{
				a.Owner = UpdateDialogService.GetForegroundWpfWindow();
			}
			try
			{
				this.OpenWindows.Add(a);
				a.ShowDialog();
			}
			catch (TargetInvocationException ex)
			{
				if (ex.InnerException != null)
				{
					// The inner exception replaces its wrapper; a wrapper without one ends here.
					throw ex.InnerException;
				}
			}
			finally
			{
				// This runs even when ShowDialog throws, so the window never stays in OpenWindows.
				a.Close();
				this.OpenWindows.Remove(a);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateDialogService()
		{
			AssemblyInitializer.Default.EnsureInitialized();
		}
	}
}
