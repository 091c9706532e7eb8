/*
 * Copies a managed string into unmanaged memory as UTF-16 and writes its pointer into a caller's
 * slot; Dispose frees that memory.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal class UnicodeStringHolder : ResourceBase, IDisposable
{
    private IntPtr handle;

    /// <summary>
    /// The pointer stored through target stays valid only until this holder frees it; a null string
    /// yields IntPtr.Zero, so target then receives null.
    /// </summary>
    public unsafe UnicodeStringHolder(char** target, string text)
    {
        this.handle = Marshal.StringToHGlobalUni(text);
        *target = (char*)this.handle.ToPointer();
    }

    private void Cleanup()
    {
        this.FreeHandle();
    }

    private void FreeHandle()
    {
        if (this.handle != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(this.handle);
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(
      [MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.FreeHandle();
        }
        else
        {
            this.FreeHandle();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
