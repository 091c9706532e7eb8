/*
 * Wraps a native grid region by pointer, optionally owning it. SetHeight forwards cell indices and
 * a height to Module1.SetHeight and returns its result. Dispose calls unmanaged_Dispose or
 * unmanaged_DisposeFinalize depending on the disposing flag.
 */
using Wellemex.Wrappers.Grids.Conditionals;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids.Region
{
    public partial class GridRegion : IDisposable
    {
        //
        // Attributes
        //
        protected bool _isPtrOwner;
        /// <summary>
        /// SetHeight uses this without a check, so it must point at a live region.
        /// </summary>
        protected IntPtr _nativePtr;

        //
        // Built-in methods
        //
        public GridRegion(IntPtr nativePtr, [MarshalAs(UnmanagedType.U1)] bool isPtrOwner)
        {
            _nativePtr = nativePtr;
            _isPtrOwner = isPtrOwner;
        }

        //
        // Access to the internal pointer
        //
        public IntPtr GetNativePtr() { return _nativePtr; }

        //
        // Set height
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetHeight(UInt32 ix, UInt32 iy, double z)
        {
            unsafe
            {
                // ix and iy are unsigned cell indices, so negative values cannot reach this call;
                // the boolean comes straight from the native side.
                return Module1.SetHeight((GridRegionNative*) _nativePtr.ToPointer(), ix, iy, z);
            }
        }

        [HandleProcessCorruptedStateExceptionsAttribute]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) unsafe { unmanaged_Dispose(); } else unsafe { unmanaged_DisposeFinalize(); }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
