using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melvemex.Shared.General.NativeApi;

namespace RevitModelTools
{
	/// <summary>
	/// Both entry points expect BSTR strings and the cdecl calling convention; changing either
	/// marshalling setting breaks the native call.
	/// </summary>
	public class NativeMethods
	{
		[DllImport("SCCULFolderSystem.dll", EntryPoint = "FileManagerSetRevitServerNameAndProjectFileNameAndVersion", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetRevitServerNameAndProjectFileNameAndVersion([MarshalAs(UnmanagedType.BStr)] string serverName, [MarshalAs(UnmanagedType.BStr)] string projectFileName, [MarshalAs(UnmanagedType.BStr)] string version);

		[DllImport("CADEngine.dll", EntryPoint = "SetRevitMainWindowHWND", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRevitMainWindowHandle(int windowHandle);

		/// <summary>
		/// Runs before the first use of the type, so the three helper libraries are loaded before
		/// any P/Invoke into them is resolved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static NativeMethods()
		{
			NativeApi.LoadLibrary(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251774));
			NativeApi.LoadLibrary(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251820));
			NativeApi.LoadLibrary(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251850));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NativeMethods()
		{
		}
	}
}
