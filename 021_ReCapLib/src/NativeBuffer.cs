/*
 * Wraps a raw byte pointer and releases it through Module1.FreeMemory when disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class NativeBuffer : ResourceBase, IDisposable
{
    private unsafe sbyte* buffer;

    /// <summary>
    /// Cleanup, FreeBuffer and both branches of Dispose(bool) make the same FreeMemory call on the
    /// same pointer, so every release path frees the buffer the same way.
    /// </summary>
    private unsafe void Cleanup()
    {
        Module1.FreeMemory(this.buffer);
    }

    private unsafe void FreeBuffer()
    {
        Module1.FreeMemory(this.buffer);
    }

    [HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose(
      [MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Module1.FreeMemory(this.buffer);
        }
        else
        {
            this.FreeBuffer();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
