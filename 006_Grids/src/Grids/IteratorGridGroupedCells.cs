/*
 * Wraps a native iterator that walks a grid in groups of cells, holding its pointer for the
 * lifetime of the object. The constructor reserves a 48-byte native block and constructs the
 * iterator over the given grid and group size, freeing the block if construction throws. Disposal
 * goes through unsafe_Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids
{
    public partial class IteratorGridGroupedCells : IDisposable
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
        public unsafe IteratorGridGroupedCells(BinaryGrid grid, UInt32 groupSize)
        {
            unsafe
            {
                IntPtr gridPtr = grid.GetNativePtr();
                BinaryGridNative* grid_ = (BinaryGridNative*)gridPtr.ToPointer();

                // Reserves 48 bytes for the native iterator. The catch below releases it with the
                // same size.
                GroupedCellsIteratorNative* nativePtr = (GroupedCellsIteratorNative*)Module1.NativeNew(48);
                // Build the iterator
                GroupedCellsIteratorNative* result = null;
                try
                {
                    // The iterator is built over the grid's current native pointer, so that grid
                    // must stay alive and undisposed while the iterator is in use.
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, grid_, groupSize);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 48);
                    throw;
                }

                // If the allocation returned null, result is still null and the stored pointer is
                // IntPtr.Zero.
                _nativePtr = new IntPtr(result);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releases native state only on explicit disposal.
            if (disposing) unsafe_Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
