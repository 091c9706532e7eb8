/*
 * Base wrapper for a native grid check held by pointer, with a flag that says whether this
 * instance frees it. Dispose frees an owned, non-zero block through Module1.NativeDelete and
 * zeroes the pointer. TransferOwnership lets other code in the assembly take the pointer and
 * clears the flag, so this wrapper no longer frees the block.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    public class IGridCheck : IDisposable
    {
        //
        // Attributes
        //
        protected IntPtr _nativePtr;
        /// <summary>
        /// Set by the constructor and cleared by TransferOwnership.
        /// </summary>
        protected bool _isPtrOwner;

        //
        // Built-in methods
        //
        public IGridCheck(IntPtr nativePtr, [MarshalAs(UnmanagedType.U1)] bool isPtrOwner)
        {
            _nativePtr = nativePtr;
            _isPtrOwner = isPtrOwner;
        }

        private void unsafe_Dispose()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 8); }
                _nativePtr = IntPtr.Zero;
            }
        }

        private void unsafe_DisposeFinalize()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 8); }
                _nativePtr = IntPtr.Zero;
            }
        }
        //
        // Access to the internal pointer
        //
        public IntPtr GetNativePtr() { return _nativePtr; }
        //
        // Grab ownership: Get the managed pointer and set is owner false.
        //
        internal IntPtr TransferOwnership()
        {
            // The flag is cleared before returning, so a later Dispose leaves the block to the new
            // holder; the pointer itself stays readable through GetNativePtr.
            _isPtrOwner = false;
            return _nativePtr;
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
