/*
 * Helpers that own native resources and release them on Dispose. DisposableList disposes every
 * IDisposable it holds, UnmanagedBuffer frees a raw byte buffer through Module1.FreeMemory, and
 * UnmanagedUnicodeString copies a string into unmanaged UTF-16 memory and writes its address to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class NativeOwnerBase
{
	public NativeOwnerBase()
	{
	}

	public static bool Enabled = true;
}


internal class DisposableList : IDisposable
{
	internal readonly LinkedList<object> disposables = new LinkedList<object>();

	public DisposableList()
	{
	}

	private void DisposeItems()
	{
		// Walks the list from head to tail and skips items that are not IDisposable. The list is
		// not cleared, so a second Dispose disposes each item again.
		foreach (object item in this.disposables)
		{
			IDisposable d = item as IDisposable;
			if (d != null)
			{
				d.Dispose();
			}
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DisposeItems();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}


internal unsafe class UnmanagedBuffer : NativeOwnerBase, IDisposable
{
	private sbyte* buffer;

	public UnmanagedBuffer(sbyte* data)
	{
		buffer = data;
	}

	private void Release()
	{
		Module1.FreeMemory((void*)buffer);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Module1.FreeMemory((void*)buffer);
		}
		else
		{
			Release();
		}
		buffer = null;
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

internal unsafe class UnmanagedUnicodeString : NativeOwnerBase, IDisposable
{
	private IntPtr handle;

	public UnmanagedUnicodeString(char** target, string text)
	{
		// The caller's pointer points into this allocation, so it must not be used after Dispose.
		// Release checks for zero, so repeated Dispose calls free the memory only once.
		handle = Marshal.StringToHGlobalUni(text);
		*target = (char*)((void*)handle);
	}

	private void Release()
	{
		if (handle != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(handle);
			handle = IntPtr.Zero;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Release();
		}
		else
		{
			Release();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
