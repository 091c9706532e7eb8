/*
 * Collects objects in a linked list and, when disposed, calls Dispose on each one that implements
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal class DisposableList : IDisposable
{
	internal readonly LinkedList<object> items = new LinkedList<object>();

	/// <summary>
	/// Walks the list head to tail and skips items that are not IDisposable. The list is not
	/// cleared, so a second Dispose disposes the items again.
	/// </summary>
	private void DisposeItems()
	{
		IDisposable disposable = null;
		LinkedList<object>.Enumerator enumerator = items.GetEnumerator();
		if (enumerator.MoveNext())
		{
			while (true)
			{
				disposable = enumerator.Current as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// With disposing false, the items are left alone.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeItems();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
