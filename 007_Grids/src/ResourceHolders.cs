/*
 * Holders that release resources on Dispose. DisposableCollection disposes every IDisposable entry
 * in its list. NativePointerHolder frees its native buffer through Module1. NativeStringBuffer
 * copies a string into unmanaged Unicode memory, hands out the pointer and frees it with
 * FreeHGlobal. Each Dispose calls ReleaseResources(true) and then suppresses finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class NativeHandleBase
{
	public NativeHandleBase()
	{
	}

	public static bool IsEnabled = true;
}
internal class DisposableCollection : IDisposable
{
	internal readonly LinkedList<object> Disposables;

	public DisposableCollection()
	{
		this.Disposables = new LinkedList<object>();
	}

	private void DisposeItems()
	{
		// Entries that are not IDisposable are skipped, and disposal follows list order.
		foreach (object item in this.Disposables)
		{
			IDisposable disposable = item as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	protected virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.DisposeItems();
		}
	}

	public void Dispose()
	{
		this.ReleaseResources(true);
		GC.SuppressFinalize(this);
	}
}
internal class NativePointerHolder : NativeHandleBase, IDisposable
{
	private unsafe sbyte* buffer;

	private unsafe void FinalRelease()
	{
		Module1.FreeMemory((void*)this.buffer);
	}

	private unsafe void ReleaseBuffer()
	{
		Module1.FreeMemory((void*)this.buffer);
	}

	[HandleProcessCorruptedStateExceptions]
	protected unsafe virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Module1.FreeMemory((void*)this.buffer);
			return;
		}
		this.ReleaseBuffer();
	}

	public void Dispose()
	{
		this.ReleaseResources(true);
		GC.SuppressFinalize(this);
	}
}
internal class NativeStringBuffer : NativeHandleBase, IDisposable
{
	private IntPtr buffer;

	public unsafe NativeStringBuffer(char** result, string text)
	{
		// The caller receives a pointer into this object's buffer, which stays valid only until
		// Dispose frees it.
		IntPtr hglobal = Marshal.StringToHGlobalUni(text);
		this.buffer = hglobal;
		*result = (char*)((long)((void*)this.buffer));
	}

	private void FinalRelease()
	{
		this.ReleaseBuffer();
	}

	private void ReleaseBuffer()
	{
		// The zero check skips the free when no buffer was allocated.
		if (this.buffer != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(this.buffer);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches free the buffer the same way.
		if (disposing)
		{
			this.ReleaseBuffer();
			return;
		}
		this.ReleaseBuffer();
	}

	public void Dispose()
	{
		this.ReleaseResources(true);
		GC.SuppressFinalize(this);
	}
}
