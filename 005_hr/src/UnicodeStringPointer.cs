/*
 * Copies a string into unmanaged UTF-16 memory, writes that pointer into the caller's char* slot
 * and frees the memory on Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class UnicodeStringPointer : RuntimeFlags, IDisposable
{
	private IntPtr handle;

	public unsafe UnicodeStringPointer(char** target, string value)
	{
		unsafe
		{
			// The caller's slot stays valid only until FreeString runs, and it is not cleared
			// then.
			IntPtr intPtr = Marshal.StringToHGlobalUni(value);
			handle = intPtr;
			*(void**)target = handle.ToPointer();
		}
	}

	private void DestroyString()
	{
		FreeString();
	}

	private void FreeString()
	{
		// Zeroing handle after the free makes a second Dispose a no-op.
		if (!(handle == IntPtr.Zero))
		{
			Marshal.FreeHGlobal(handle);
			handle = IntPtr.Zero;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			FreeString();
			return;
		}
		FreeString();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
