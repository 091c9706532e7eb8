/*
 * Wraps native memory in managed IDisposable classes. CSFParams, Cloth and CSF each hold a raw
 * IntPtr, which they hand out through GetNativePtr or cast to a typed native pointer. When
 * disposed with disposing set to true, they free that memory through Module1 calls. Ownership
 * decides what gets freed: CSFParams deletes only when _isPtrOwner is set, Cloth takes the flag
 * from its caller, and CSF releases both its handle and its point-cloud pointer, zeroing each so a
 * repeated Dispose skips them. The helper classes below dispose a list of objects, hold a native
 * buffer, or copy a string into unmanaged memory for native callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

namespace ClothSimulationFilter.NET
{
    /// <summary>
    /// Typed view over a native parameter record. The constructor shown marks the pointer as
    /// borrowed, so Dispose on such an instance leaves the native memory in place.
    /// </summary>
    public class CSFParams
      : IDisposable
    {
        internal CSFParams(IntPtr ptr)
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }

        //Accessor for native handle
        public IntPtr GetNativePtr()
        {
            // Returns the stored handle as is; ownership stays with this object.
            return _nativePtr;
        }

        /// <summary>
        /// Reinterprets the stored handle in place, so writes through the returned pointer change
        /// the native record directly and nothing is copied.
        /// </summary>
        internal unsafe NativeParamsRecord* GetNativeParams()
        {
            return (NativeParamsRecord*)this._nativePtr.ToPointer();
        }

        /// <summary>
        /// Deletes only when this object owns the pointer and it is non-zero, then zeros it, so
        /// calling Dispose twice frees at most once.
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {
            if (this._isPtrOwner && this._nativePtr != IntPtr.Zero)
            {
                Module1.NativeDelete(this._nativePtr.ToPointer(), 40ul);
                this._nativePtr = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Maps to the first byte of the native record, and any nonzero byte reads as true: a
        /// stored 0x02 reads as true, 0x00 as false. The U1 marshalling keeps the value one byte
        /// wide.
        /// </summary>
        public unsafe Boolean SloopSmooth
        {
            [return: MarshalAsAttribute(UnmanagedType.U1)]
            get
            {
                Boolean ret;
                // There is no null check, so the handle must be non-zero before this getter or the
                // setter runs.
                byte* pointer = (byte*)this._nativePtr.ToPointer();
                {
                    ret = *pointer != 0;
                }
                return ret;
            }
            [param: MarshalAsAttribute(UnmanagedType.U1)]
            set
            {
                Boolean* pointer = (Boolean*)this._nativePtr.ToPointer();
                {
                    *pointer = value;
                }
            }
        }

        /// <summary>
        /// Only the disposing path releases memory; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose has already released the native pointer, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }

        protected IntPtr _nativePtr;
        protected Boolean _isPtrOwner;
    }
}

namespace ClothSimulationFilter.NET
{
    public partial class Cloth
      : IDisposable
    {
        /// <summary>
        /// The caller decides whether this wrapper frees the pointer on Dispose; false leaves
        /// ownership with whoever created the pointer.
        /// </summary>
        internal Cloth(IntPtr ptr, [MarshalAsAttribute(UnmanagedType.U1)] Boolean isPtrOwner)
        {
            {
                this._nativePtr = ptr;
                this._isPtrOwner = isPtrOwner;
            }
        }

        /// <summary>
        /// Same pointer as GetNativePtr, seen as a ClothNativeState; no copy is made.
        /// </summary>
        internal unsafe ClothNativeState* GetNativeState()
        {
            return (ClothNativeState*)this._nativePtr.ToPointer();
        }

        //Accessor for native handle
        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        /// <summary>
        /// Release runs through ReleaseOnDispose, and only when disposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected IntPtr _nativePtr;
        protected Boolean _isPtrOwner;
    }
}

namespace ClothSimulationFilter.NET
{
    public class CSF
      : IDisposable
    {
        /// <summary>
        /// Receives progress as a Double. Its Boolean result is marshalled as a single byte for
        /// native callers.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public delegate Boolean CsfProgressNotificationCallback(Double progress);

        internal unsafe NativeCsfHandle* GetNativeHandle()
        {
            return (NativeCsfHandle*)this._nativePtr.ToPointer();
        }

        //Accessor for native handle
        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        /// <summary>
        /// Frees the filter handle first, then the point-cloud state. Each is destroyed, deleted
        /// and zeroed on its own, so a zero handle does not stop the point cloud from being freed,
        /// and a second call finds both fields zero.
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {
            if (this._nativePtr != IntPtr.Zero)
            {
                NativeCsfHandle* csf = (NativeCsfHandle*)this._nativePtr.ToPointer();
                if (csf != null)
                {
                    // DestroyCsf runs on the object before NativeDelete frees its memory; in the
                    // other order DestroyCsf would receive a freed pointer.
                    Module1.DestroyCsf(csf);
                    Module1.NativeDelete(csf, 72ul);
                }
                this._nativePtr = IntPtr.Zero;
            }
            if (this._pcNativePtr != IntPtr.Zero)
            {
                NativePcState* cloud = (NativePcState*)this._pcNativePtr.ToPointer();
                if (cloud != null)
                {
                    // The point-cloud state goes to DestroyPointCloud through a NativePointCloud*
                    // cast and is then deleted in the same way as the handle.
                    Module1.DestroyPointCloud((NativePointCloud*)cloud);
                    Module1.NativeDelete(cloud, 24ul);
                }
                this._pcNativePtr = IntPtr.Zero;
            }
        }

        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Filter handle, released first by ReleaseOnDispose.
        /// </summary>
        protected IntPtr _nativePtr;
        /// <summary>
        /// Point-cloud state, released after the filter handle.
        /// </summary>
        protected IntPtr _pcNativePtr;
    }
}

/// <summary>
/// IsTrackingEnabled starts as true and is static, so every instance and derived class such as
/// NativeBufferHolder shares one value.
/// </summary>
internal class NativeResourceBase
{
    public NativeResourceBase()
    {
    }

    public static bool IsTrackingEnabled = true;
}

/// <summary>
/// Disposes the objects in Items in list order, skipping entries that are null or not IDisposable.
/// The list is not cleared, so a second Dispose reaches the same items again.
/// </summary>
internal class DisposableCollection
  : IDisposable
{
    public DisposableCollection()
    {
    }

    internal readonly LinkedList<object> Items = new LinkedList<object>();

    private void DisposeItems()
    {
        LinkedList<object>.Enumerator enumerator;
        enumerator = this.Items.GetEnumerator();
        // For an empty list the first MoveNext returns false, so nothing runs.
        if (enumerator.MoveNext())
        {
            do
            {
                System.IDisposable item = enumerator.Current as System.IDisposable;
                if (item != null)
                {
                    item.Dispose();
                }
            }
            while (enumerator.MoveNext());
        }
    }

    protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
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

/// <summary>
/// Dispose passes buffer to NativeDelete on both the disposing and the non-disposing path.
/// </summary>
internal class NativeBufferHolder
  : NativeResourceBase, IDisposable
{
    private unsafe void ReleaseOnDispose()
    {
        Module1.NativeDelete(this.buffer);
    }

    private unsafe void FreeBuffer()
    {
        Module1.NativeDelete(this.buffer);
    }

    [HandleProcessCorruptedStateExceptionsAttribute]
    protected virtual unsafe void Dispose(
        [MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
    {
        if (disposing)
        {
            Module1.NativeDelete(this.buffer);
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

    private unsafe sbyte* buffer;
}

/// <summary>
/// Copies a string into unmanaged UTF-16 memory and writes its address into the caller's Char*
/// slot. That address stays valid until this object is disposed.
/// </summary>
internal class NativeStringPointer
  : NativeResourceBase, IDisposable
{
    private IntPtr stringVal;

    public unsafe NativeStringPointer(Char** target, String value)
    {
        // StringToHGlobalUni returns IntPtr.Zero for a null string, so *target becomes null and
        // FreeString later skips the free.
        this.stringVal = Marshal.StringToHGlobalUni(value);
        *target = ((char*)this.stringVal.ToPointer());
    }

    private void ReleaseOnDispose()
    {
        this.FreeString();
    }

    private void FreeString()
    {
        // The zero check covers the null-string case from the constructor.
        if (this.stringVal != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(this.stringVal);
        }
    }

    /// <summary>
    /// Both branches free the string, so it is released whether or not disposing is set.
    /// </summary>
    [HandleProcessCorruptedStateExceptionsAttribute]
    protected virtual void Dispose(
        [MarshalAsAttribute(UnmanagedType.U1)] Boolean disposing)
    {
        if (disposing)
        {
            this.FreeString();
        }
        else
        {
            this.FreeString();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
