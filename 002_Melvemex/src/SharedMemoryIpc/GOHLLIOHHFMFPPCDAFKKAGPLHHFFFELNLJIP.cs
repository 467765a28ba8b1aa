/*
 * Lets processes on one Windows machine exchange a fixed-size block of bytes through a named file
 * mapping. A named mutex serializes every read and write, and a registered window message,
 * broadcast to other applications, announces that a write happened. Open checks the names,
 * registers the message, creates the mapping and its view, then the mutex; ReadStream and
 * WriteStream require Open first. Receivers see the broadcast in WndProc and raise dataChanged.
 * SharedStringChannel adds text reading and writing on top of the byte streams.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Melvemex.Shared.General;
using SharedMemoryView = PlPlacer.SharedFileMappingView;

namespace SharedMemoryIpc
{
	/// <summary>
	/// Derives from NativeWindow so each instance owns a hidden window. That window both sends the
	/// change broadcast and receives it from other processes.
	/// </summary>
	public class SharedMemoryChannel : NativeWindow
	{
		private bool isOpen;

		/// <summary>
		/// Mapping handle, IntPtr.Zero when not created; its view is held in sharedView.
		/// </summary>
		private IntPtr fileMappingHandle;

		/// <summary>
		/// Mutex handle stored as uint, 0 meaning none yet; Open reuses it if already set.
		/// </summary>
		private uint mutexHandle;

		/// <summary>
		/// LParam of the last received broadcast, which carries the sending window's handle.
		/// </summary>
		private IntPtr senderHandle;

		/// <summary>
		/// Milliseconds passed to WaitForSingleObject; uint.MaxValue makes the wait unlimited.
		/// </summary>
		private uint timeout;

		/// <summary>
		/// Size in bytes of the mapping, the view and every read or write buffer.
		/// </summary>
		private int capacity;

		/// <summary>
		/// Registered message id, 0 until Open registers it.
		/// </summary>
		private uint broadcastMessage;

		private SharedMemoryView sharedView;

		private bool clearBeforeWrite;

		private string sharedMemoryName;

		private string mutexName;

		private string broadcastName;

		private EventHandler dataChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedMemoryChannel()
		{
			fileMappingHandle = IntPtr.Zero;
			senderHandle = IntPtr.Zero;
			timeout = uint.MaxValue;
			capacity = 1024;
			clearBeforeWrite = true;
			sharedMemoryName = "";
			mutexName = "";
			broadcastName = "";
			CreateParams createParams = new CreateParams();
			// Creating the window handle here gives base.Handle a value for BroadcastChange and
			// lets WndProc receive messages.
			CreateHandle(createParams);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOpen()
		{
			return isOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOpen(bool open)
		{
			if (open != isOpen)
			{
				if (open)
				{
					Open();
				}
				else
				{
					Close();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetClearBeforeWrite()
		{
			return clearBeforeWrite;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetClearBeforeWrite(bool value)
		{
			clearBeforeWrite = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSharedMemoryName()
		{
			return sharedMemoryName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSharedMemoryName(string name)
		{
			sharedMemoryName = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMutexName()
		{
			return mutexName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMutexName(string name)
		{
			mutexName = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetTimeout()
		{
			return timeout;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTimeout(uint value)
		{
			if (isOpen)
			{
				throw new Exception("Argh! You can't alter capacity since the mutex has already been opened!");
			}
			// Zero is treated as "no limit" rather than an immediate timeout.
			if (value == 0)
			{
				timeout = uint.MaxValue;
			}
			else
			{
				timeout = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetBroadcastName()
		{
			return broadcastName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBroadcastName(string name)
		{
			broadcastName = name;
		}

		public int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return capacity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The mapping and view are sized by capacity at Open, so it cannot change while
				// open.
				if (isOpen)
				{
					throw new Exception("Argh! You can't alter capacity since the mutex has already been opened!");
				}
				capacity = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
			if (isOpen)
			{
				CloseSharedMemory();
				isOpen = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Destroy()
		{
			SetOpen(false);
			// Close leaves the mutex handle open, and Open reuses it; only Destroy closes it.
			if (mutexHandle != 0)
			{
				WinApi.CloseHandle(mutexHandle);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDataChanged(EventHandler handler)
		{
			// Adds the handler without a lock: combine, then swap only if dataChanged is
			// unchanged, otherwise retry with the newer value.
			EventHandler eventHandler = dataChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref dataChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveDataChanged(EventHandler handler)
		{
			EventHandler eventHandler = dataChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Same retry loop as AddDataChanged, using Delegate.Remove instead.
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref dataChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Open()
		{
			if (isOpen)
			{
				return;
			}
			// Names are trimmed here, and CreateSharedMemory trims the mapping name again when
			// creating it.
			string text = GetMutexName().Trim();
			string text2 = GetSharedMemoryName().Trim();
			string text3 = GetBroadcastName().Trim();
			if (string.IsNullOrEmpty(text2))
			{
				throw new Exception("Empty Mutex Name not allowed");
			}
			if (text2.IndexOf('\\') != -1)
			{
				throw new Exception("Name can not contain backslashes");
			}
			if (capacity == 0)
			{
				throw new Exception("Capacity can not be Zero.");
			}
			if (string.IsNullOrEmpty(text))
			{
				throw new Exception("Empty Shared Memory Name allowed");
			}
			if (text.IndexOf('\\') != -1)
			{
				throw new Exception("Name can not contain backslashes");
			}
			if (text.Length > 260)
			{
				throw new Exception("Shared Memory name exceeds 260 characters");
			}
			if (string.IsNullOrEmpty(text3))
			{
				throw new Exception("Empty Broadcast Name allowed");
			}
			// The mutex and the mapping need distinct names.
			if (text == text2)
			{
				throw new Exception("Argh! The names should not be the same!");
			}
			if (broadcastMessage == 0)
			{
				// RegisterWindowMessage returns the same id for the same string in every process,
				// which is how separate instances recognize each other's broadcasts.
				broadcastMessage = WinApi.RegisterWindowMessage(text3);
			}
			// If mutex creation fails, the error code is read first, because CloseSharedMemory
			// makes further API calls before the exception is thrown.
			CreateSharedMemory();
			if (mutexHandle == 0)
			{
				mutexHandle = WinApi.CreateMutex(IntPtr.Zero, false, text);
				if (mutexHandle == 0)
				{
					int lastWin32Error = Marshal.GetLastWin32Error();
					CloseSharedMemory();
					throw new Win32Exception(lastWin32Error);
				}
			}
			isOpen = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadStream(MemoryStream stream)
		{
			if (!isOpen)
			{
				throw new Exception("Argh! Try opening or creating the Mutex first!");
			}
			// A return of 0 means the mutex was acquired. On a timeout or failure the method
			// returns without touching the stream.
			if (WinApi.WaitForSingleObject(mutexHandle, timeout) == 0)
			{
				try
				{
					stream.SetLength(0L);
					stream.Position = 0L;
					// The whole block is always copied, so the stream ends up exactly capacity
					// bytes long, including unused trailing bytes.
					byte[] array = new byte[capacity];
					sharedView.ReadBytes(array);
					stream.Write(array, 0, capacity);
				}
				finally
				{
					WinApi.ReleaseMutex(new IntPtr(mutexHandle));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream stream)
		{
			if (!isOpen)
			{
				throw new Exception("Argh! Try opening or creating the Mutex first!");
			}
			if (WinApi.WaitForSingleObject(mutexHandle, timeout) == 0)
			{
				try
				{
					// This check runs while the mutex is held; the finally still releases it, and
					// no broadcast is sent.
					if (stream.Length > capacity)
					{
						throw new Exception("You are attempting to write a stream longer than the shared memory space.");
					}
					// A new array starts zeroed, so bytes past the stream's length are written as
					// zeros. For example, 5 bytes with capacity 1024 store 5 data bytes followed
					// by 1019 zeros.
					byte[] array = new byte[capacity];
					if (GetClearBeforeWrite())
					{
						for (int i = 0; i < capacity; i++)
						{
							array[i] = 0;
						}
					}
					stream.Position = 0L;
					stream.Read(array, 0, (int)stream.Length);
					sharedView.WriteBytes(array);
				}
				finally
				{
					WinApi.ReleaseMutex(new IntPtr(mutexHandle));
				}
				// Runs only after the mutex is released and the write succeeded, so listeners that
				// read in response are not blocked.
				BroadcastChange();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CloseSharedMemory()
		{
			// Disposes the view before closing the mapping handle it came from.
			if (sharedView != null)
			{
				sharedView.Dispose();
				sharedView = null;
			}
			WinApi.CloseHandle((uint)(int)fileMappingHandle);
			fileMappingHandle = IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DoDataChange()
		{
			if (dataChanged != null)
			{
				dataChanged(this, new EventArgs());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void BroadcastChange()
		{
			WinApi.MessageBroadcastRecipients broadcastRecipients = WinApi.MessageBroadcastRecipients.BSM_APPLICATIONS;
			// BSF_IGNORECURRENTTASK skips this process and BSF_POSTMESSAGE posts without waiting.
			// The window handle goes in LParam so receivers can recognize the sender.
			WinApi.BroadcastSystemMessage(WinApi.MessageBroadcastFlags.BSF_IGNORECURRENTTASK | WinApi.MessageBroadcastFlags.BSF_POSTMESSAGE, ref broadcastRecipients, broadcastMessage, IntPtr.Zero, base.Handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CreateSharedMemory()
		{
			// uint.MaxValue as the file handle makes the mapping backed by the paging file rather
			// than a disk file.
			fileMappingHandle = WinApi.CreateFileMapping(uint.MaxValue, IntPtr.Zero, WinApi.FileMapProtection.PageReadWrite, 0, capacity, GetSharedMemoryName().Trim());
			if (fileMappingHandle == IntPtr.Zero)
			{
				throw new Win32Exception();
			}
			try
			{
				IntPtr ptr = WinApi.MapViewOfFile(fileMappingHandle, WinApi.FileMapAccess.FileMapAllAccess, 0, 0, capacity);
				sharedView = new SharedMemoryView(ptr, capacity, SharedMemoryView.ViewAccess.ReadWrite);
			}
			catch
			{
				WinApi.CloseHandle((uint)(int)fileMappingHandle);
				fileMappingHandle = IntPtr.Zero;
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool SetNullDacl(IntPtr handle)
		{
			// Builds a descriptor with a present but null DACL and applies it to the handle with
			// SetUserObjectSecurity. It returns that call's result.
			WinApi.SECURITY_DESCRIPTOR sd;
			sd = default(WinApi.SECURITY_DESCRIPTOR);
			IntPtr intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(sd));
			Marshal.StructureToPtr(sd, intPtr, fDeleteOld: false);
			WinApi.InitializeSecurityDescriptor(intPtr, 1u);
			sd = (WinApi.SECURITY_DESCRIPTOR)Marshal.PtrToStructure(intPtr, typeof(WinApi.SECURITY_DESCRIPTOR));
			WinApi.SetSecurityDescriptorDacl(ref sd, bDaclPresent: true, IntPtr.Zero, bDaclDefaulted: false);
			WinApi.SECURITY_INFORMATION sECURITYFLAGS = WinApi.SECURITY_INFORMATION.DACL_SECURITY_INFORMATION;
			return WinApi.SetUserObjectSecurity(handle, ref sECURITYFLAGS, ref sd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message message)
		{
			if (message.Msg == broadcastMessage)
			{
				// Broadcasts that arrive while closed are consumed without raising the event.
				if (isOpen)
				{
					senderHandle = message.LParam;
					// Drops broadcasts whose LParam is this instance's own window.
					if (senderHandle != base.Handle)
					{
						DoDataChange();
					}
				}
			}
			else
			{
				base.WndProc(ref message);
			}
		}
	}
	/// <summary>
	/// Stores text in the shared block and pads unused space with zero bytes.
	/// </summary>
	public class SharedStringChannel : SharedMemoryChannel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetText()
		{
			if (IsOpen())
			{
				MemoryStream memoryStream = new MemoryStream();
				ReadStream(memoryStream);
				memoryStream.Position = 0L;
				// The stream always holds capacity bytes, so the zero padding is trimmed. For
				// example, "abc" in a 1024-byte block reads 1024 characters and trims the 1021
				// trailing NULs.
				return new StreamReader(memoryStream).ReadToEnd().TrimEnd('\0');
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetText(string value)
		{
			// Skips writing and broadcasting when the stored text already matches. The read and
			// the write each take the mutex separately.
			if (IsOpen() && !(GetText() == value))
			{
				MemoryStream memoryStream = new MemoryStream();
				// Encoded text longer than capacity bytes makes WriteStream throw.
				StreamWriter streamWriter = new StreamWriter(memoryStream);
				streamWriter.Write(value);
				streamWriter.Flush();
				memoryStream.Position = 0L;
				WriteStream(memoryStream);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedStringChannel()
		{
		}
	}
}
