/*
 * Holds a raw unmanaged byte buffer and releases it through the native FreeMemory routine when
 * disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class UnmanagedBuffer : RuntimeFlags, IDisposable
{
	private unsafe sbyte* buffer;

	private void DestroyBuffer()
	{
		unsafe
		{
			Module1.FreeMemory((void*)buffer);
		}
	}

	private void FreeBuffer()
	{
		unsafe
		{
			Module1.FreeMemory((void*)buffer);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Either value of disposing ends in one FreeMemory call on buffer.
		if (disposing)
		{
			unsafe
			{
				Module1.FreeMemory((void*)buffer);
			}
		}
		else
		{
			FreeBuffer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
