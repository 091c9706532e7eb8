/*
 * Creates a native iterator over the cells of a binary grid and holds its pointer. The constructor
 * allocates native memory and constructs the iterator in it from the grid's native pointer. If
 * construction throws, it frees that memory again and rethrows.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Grids
{
    public partial class IteratorGridCells : IDisposable
    {
        //
        // Attributes
        //
        private IntPtr _nativePtr;

        //
        // Access to the internal pointer
        //
        public IntPtr GetNativePtr() { return _nativePtr; }

        //
        // Built-in methods
        //
        public unsafe IteratorGridCells(BinaryGrid grid)
        {
            unsafe
            {
                // The grid's raw native pointer is passed on as is, so the grid's native object
                // must be valid when this runs.
                IntPtr gridPtr = grid.GetNativePtr();
                BinaryGridNative* grid_ = (BinaryGridNative*)gridPtr.ToPointer();

                GridCellsIteratorNative* nativePtr = (GridCellsIteratorNative*)Module1.NativeNew(40);
                // Build the iterator
                GridCellsIteratorNative* result = null;
                try
                {
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, grid_);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 40);
                    throw;
                }

                // A null allocation leaves the pointer zero.
                _nativePtr = new IntPtr(result);
            }
        }
        

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false nothing is released.
            if (disposing) unsafe_Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
