/*
 * Wraps a native condition block by pointer, optionally owning it: Eq reads the comparison kind
 * stored at the start of the block, and CompareToRefValue hands the block and a value to
 * Module1.CompareToRefValue. An owning instance frees the block through Module1.NativeDelete on
 * Dispose and zeroes the pointer, so a second Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    public class GridCheckCondition : IDisposable
    {
        //
        // Attributes
        //
        protected IntPtr _nativePtr;
        /// <summary>
        /// When false, Dispose leaves the native block alone, and whoever created it must free it.
        /// </summary>
        protected bool _isPtrOwner;

        //
        // Build-In methods
        //
        public GridCheckCondition(IntPtr nativePtr, [MarshalAs(UnmanagedType.U1)] bool isPtrOwner)
        {
            _nativePtr = nativePtr;
            _isPtrOwner = isPtrOwner;
        }

        private void unsafe_Dispose()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 24); }
                _nativePtr = IntPtr.Zero;
            }
        }

        private void unsafe_DisposeFinalize()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 24); }
                _nativePtr = IntPtr.Zero;
            }
        }
        //
        // Access to the internal pointer
        //
        public IntPtr GetNativePtr() { return _nativePtr; }
        //
        // Eq
        //
        public CHECK_VALUE_EQ Eq()
        {
            unsafe
            {
                // Takes the first 32-bit integer of the block as a CHECK_VALUE_EQ, so the pointer
                // must be non-zero; an owning instance no longer meets this once it is disposed.
                return (CHECK_VALUE_EQ)(*(Int32*)_nativePtr.ToPointer());
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CompareToRefValue(double value)
        {
            unsafe
            {
                return Module1.CompareToRefValue((NativeBlock24S*) _nativePtr.ToPointer(), value);
            }
        }

        [HandleProcessCorruptedStateExceptionsAttribute]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) unsafe_Dispose(); else unsafe_DisposeFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
