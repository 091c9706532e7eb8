/*
 * Holds arbitrary objects in a linked list. When disposed, it calls Dispose on each item that
 * implements IDisposable, in list order, and skips other items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal class DisposableList : IDisposable
{
    internal readonly LinkedList<object> items = new LinkedList<object>();

    public DisposableList()
    {
    }

    /// <summary>
    /// Walks the list once; on an empty list the first MoveNext is false, so nothing runs. Items
    /// stay in the list, so a second Dispose disposes them again.
    /// </summary>
    private void DisposeItems()
    {
        IDisposable disposable;
        LinkedList<object>.Enumerator enumerator = this.items.GetEnumerator();
        if (enumerator.MoveNext())
        {
            do
            {
                disposable = enumerator.Current as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            while (enumerator.MoveNext());
        }
    }

    protected virtual void Dispose(
      [MarshalAs(UnmanagedType.U1)] bool disposing)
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

    public class Marker
    {
        public Marker()
        {
        }
    }
}
