/*
 * Wraps a named Windows file mapping created with CreateFileMapping, passing uint.MaxValue in
 * place of a file handle, and hands out views of it through MapViewOfFile. Create checks the size
 * and throws MemoryMappingFailedException when Windows returns a zero handle. CreateView refuses a
 * writable view on a read-only mapping. Dispose closes only the mapping handle; each view returned
 * earlier has its own Dispose.
 */
using ResourceStrings;
using RuntimeSupport;
using Melvemex.Shared.General;
using System;
using System.Runtime.CompilerServices;

namespace PlPlacer
{
	public class SharedFileMapping : IDisposable
	{
		public enum FileAccess
		{
			/// <summary>
			/// These values are cast directly to WinApi.FileMapProtection. 2 and 4 are the Windows
			/// PAGE_READONLY and PAGE_READWRITE values.
			/// </summary>
			ReadOnly = 2,
			ReadWrite = 4
		}

		private readonly FileAccess access;

		private readonly int size;

		private nint mappingHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SharedFileMapping(nint handle, int size, FileAccess access)
		{
			RuntimeHelper.Initialize();
			mappingHandle = handle;
			this.size = size;
			this.access = access;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SharedFileMapping Create(string name, FileAccess access, int size)
		{
			if (size < 0)
			{
				throw new ArgumentException(StringTable.Get(26708), StringTable.Get(26762));
			}
			// The high size word is 0 and the low word is size, so a mapping holds at most
			// int.MaxValue bytes. A size of 0 passes the check above, but Windows then returns a
			// zero handle, because a mapping with no file needs a nonzero size.
			nint handle = WinApi.CreateFileMapping(uint.MaxValue, IntPtr.Zero, (WinApi.FileMapProtection)access, 0, size, name);
			if (handle == IntPtr.Zero)
			{
				throw new MemoryMappingFailedException();
			}
			return new SharedFileMapping(handle, size, access);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedFileMappingView CreateView(int offset, int size, SharedFileMappingView.ViewAccess viewAccess)
		{
			// A read-only mapping may only give read views; a ReadWrite view is refused before any
			// Windows call.
			if (access == FileAccess.ReadOnly && viewAccess == SharedFileMappingView.ViewAccess.ReadWrite)
			{
				throw new ArgumentException(StringTable.Get(26774), StringTable.Get(26904));
			}
			if (offset < 0)
			{
				throw new ArgumentException(StringTable.Get(26920), StringTable.Get(26762));
			}
			if (size < 0)
			{
				throw new ArgumentException(StringTable.Get(26708), StringTable.Get(26762));
			}
			// The offset goes in the low word with a high word of 0. Windows requires it to be a
			// multiple of the system allocation granularity.
			return new SharedFileMappingView(WinApi.MapViewOfFile(mappingHandle, (WinApi.FileMapAccess)viewAccess, 0, (uint)offset, size), size, viewAccess);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// The handle is cleared only after CloseHandle succeeds, so a second Dispose after a
			// successful one does nothing.
			if (!(mappingHandle == IntPtr.Zero) && WinApi.CloseHandle((uint)(int)mappingHandle))
			{
				mappingHandle = IntPtr.Zero;
			}
		}
	}
}
