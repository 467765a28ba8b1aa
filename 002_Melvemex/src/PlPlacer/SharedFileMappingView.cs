/*
 * Gives typed access to one mapped view. Primitive values are read and written through Marshal at
 * byte offsets from the view's base address. Byte arrays are copied one byte at a time, structures
 * are marshaled at the view's start, and whole objects go through BinaryFormatter into a byte
 * window. The object overloads default to the whole view, or run from an offset to its end, using
 * the Size given at creation. No offset is checked against Size, so callers must keep offset plus
 * length inside the view.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using RuntimeSupport;
using Melvemex.Shared.General;

namespace PlPlacer
{
	public class SharedFileMappingView : IDisposable
	{
		public enum ViewAccess
		{
			/// <summary>
			/// These values are cast to WinApi.FileMapAccess. 2 and 4 are the Windows
			/// FILE_MAP_WRITE and FILE_MAP_READ values.
			/// </summary>
			ReadWrite = 2,
			Read = 4
		}

		private nint viewHandle;

		private readonly ViewAccess access;

		private readonly int size;

		public int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return size;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SharedFileMappingView(nint handle, int size, ViewAccess access)
		{
			RuntimeHelper.Initialize();
			viewHandle = handle;
			this.size = size;
			this.access = access;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// The pointer is cleared only after UnmapViewOfFile succeeds, so repeated Dispose
			// calls after a successful one do nothing.
			if (!(viewHandle == IntPtr.Zero) && WinApi.UnmapViewOfFile(viewHandle))
			{
				viewHandle = IntPtr.Zero;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte ReadByte(int offset)
		{
			return Marshal.ReadByte(viewHandle, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadBytes(byte[] buffer)
		{
			ReadBytes(buffer, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadBytes(byte[] buffer, int offset)
		{
			// buffer.Length decides how many bytes are read. For example, a 16-byte buffer at
			// offset 8 gets bytes 8 to 23.
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = Marshal.ReadByte(viewHandle, offset + i);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadObject()
		{
			return ReadObject(0, Size);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadObject(int offset)
		{
			// For example, Size 100 and offset 40 deserialize from bytes 40 to 99.
			return ReadObject(offset, Size - offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadObject(int offset, int length)
		{
			// All length bytes are copied first. BinaryFormatter reads just one object graph, so
			// any bytes left after it are ignored.
			byte[] array = new byte[length];
			ReadBytes(array, offset);
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream(array, 0, length, writable: true, publiclyVisible: true);
			object result = binaryFormatter.Deserialize(stream);
			stream.Close();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short ReadInt16(int offset)
		{
			return Marshal.ReadInt16(viewHandle, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadInt32(int offset)
		{
			return Marshal.ReadInt32(viewHandle, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long ReadInt64(int offset)
		{
			return Marshal.ReadInt64(viewHandle, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadStructure(Type structureType)
		{
			// Always marshals from the start of the view; there is no offset parameter.
			return Marshal.PtrToStructure(viewHandle, structureType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteByte(byte value, int offset)
		{
			Marshal.WriteByte(viewHandle, offset, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] buffer)
		{
			WriteBytes(buffer, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] buffer, int offset)
		{
			for (int i = 0; i < buffer.Length; i++)
			{
				Marshal.WriteByte(viewHandle, offset + i, buffer[i]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteInt16(short value, int offset)
		{
			Marshal.WriteInt16(viewHandle, offset, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteInt32(int value, int offset)
		{
			Marshal.WriteInt32(viewHandle, offset, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteInt64(long value, int offset)
		{
			Marshal.WriteInt64(viewHandle, offset, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteObject(object value)
		{
			WriteObject(value, 0, Size);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteObject(object value, int offset)
		{
			// For example, Size 100 and offset 40 give a 60-byte window starting at byte 40.
			WriteObject(value, offset, Size - offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteObject(object value, int offset, int length)
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			// A MemoryStream over a fixed array cannot grow. An object whose serialized form is
			// longer than length makes Serialize throw NotSupportedException, and nothing is
			// written to the view. When it fits, the unused tail stays zero and all length bytes
			// are copied, overwriting the whole window.
			byte[] array = new byte[length];
			MemoryStream stream = new MemoryStream(array, 0, length, writable: true, publiclyVisible: true);
			binaryFormatter.Serialize(stream, value);
			stream.Flush();
			stream.Close();
			WriteBytes(array, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStructure(object structure)
		{
			// With fDeleteOld true, Marshal first frees what the old contents at the view's start
			// point to. So those bytes must already hold a marshaled instance of the same type, or
			// zeros.
			Marshal.StructureToPtr(structure, viewHandle, fDeleteOld: true);
		}
	}
}
