/*
 * Wraps a few user32 and kernel32 calls behind public methods that check the platform first, so on
 * other systems the native libraries are never called and the methods return zero, false or
 * IntPtr.Zero. SharedMemory maps a named memory-mapped file and exposes it as a raw byte pointer,
 * which stays usable until Dispose.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace DYMO.Common
{
	/// <summary>
	/// The user32/kernel32 calls of the main window (clipboard viewer chain, messages to another
	/// instance). Other systems have no such chain: there the calls do nothing and return 0.
	/// </summary>
	public static class Win32
	{
		/// <summary>
		/// These are the messages a clipboard viewer gets: the clipboard changed, and a window is
		/// leaving the chain.
		/// </summary>
		public const int WM_DRAWCLIPBOARD = 0x0308;
		public const int WM_CHANGECBCHAIN = 0x030D;

		private static bool IsWindows
		{
			// Win32NT covers the NT-based Windows versions; every other platform takes the
			// fallback path.
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetClipboardViewer")]
		private static extern int NativeSetClipboardViewer(int hWndNewViewer);

		[DllImport("user32.dll", EntryPoint = "ChangeClipboardChain")]
		private static extern bool NativeChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

		[DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
		private static extern UIntPtr NativeGlobalSize(IntPtr hMem);

		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			return IsWindows ? NativeSendMessage(hWnd, msg, wParam, lParam) : IntPtr.Zero;
		}

		public static int SetClipboardViewer(int hWndNewViewer)
		{
			return IsWindows ? NativeSetClipboardViewer(hWndNewViewer) : 0;
		}

		public static bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext)
		{
			return IsWindows && NativeChangeClipboardChain(hWndRemove, hWndNewNext);
		}

		public static uint GlobalSize(IntPtr hMem)
		{
			return IsWindows ? (uint)NativeGlobalSize(hMem) : 0;
		}

		public static unsafe void CopyMemory(byte* destination, byte* source, int length)
		{
			// Buffer.MemoryCopy takes the source first, so the arguments appear swapped here.
			// Length serves as both the destination size and the byte count.
			Buffer.MemoryCopy(source, destination, length, length);
		}
	}

	/// <summary>
	/// A named block of memory shared between processes.
	/// </summary>
	public unsafe class SharedMemory : IDisposable
	{
		private readonly MemoryMappedFile _file;
		private readonly MemoryMappedViewAccessor _view;
		private readonly byte* _address;

		public SharedMemory(int size, string name)
		{
			// CreateOrOpen joins an existing mapping of the same name, which is how processes
			// share the bytes; the view covers the first size bytes.
			_file = MemoryMappedFile.CreateOrOpen(name, size);
			_view = _file.CreateViewAccessor(0, size);
			byte* address = null;
			// AcquirePointer adds a reference to the view handle, and ReleasePointer in Dispose
			// balances it.
			_view.SafeMemoryMappedViewHandle.AcquirePointer(ref address);
			_address = address;
		}

		public byte* Address
		{
			get { return _address; }
		}

		public void Dispose()
		{
			// The pointer is released before its view and file are disposed; Address must not be
			// used after Dispose.
			_view.SafeMemoryMappedViewHandle.ReleasePointer();
			_view.Dispose();
			_file.Dispose();
		}
	}
}
