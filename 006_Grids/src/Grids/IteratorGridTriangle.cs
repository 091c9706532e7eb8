/*
 * Walks a grid as triangles through a native iterator that this object allocates in a 40-byte
 * block and frees on Dispose. Each call to Next reserves a 24-byte block, asks the native iterator
 * to fill it with the next node, and hands back a new IteratorNodeGridTriangle wrapping that
 * block. ExpectedTriangleCount queries the native iterator for its computed size. The grid must
 * outlive the iterator because only its pointer is kept.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids
{
    public class IteratorGridTriangle : IDisposable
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
        // Build-in methods
        //
        public unsafe IteratorGridTriangle(BinaryGrid grid, double resolution)
            
        {
            unsafe
            {
                IntPtr gridPtr = grid.GetNativePtr();
                BinaryGridNative* grid_ = (BinaryGridNative*)gridPtr.ToPointer();

                // Reserves 40 bytes for the iterator. unsafe_Dispose frees it with the same size.
                GridTriangleIteratorNative* nativePtr = (GridTriangleIteratorNative*)Module1.NativeNew(40);
                // Build the iterator
                GridTriangleIteratorNative* result = null;
                try
                {
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, grid_, resolution);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 40);
                    throw;
                }

                _nativePtr = new IntPtr(result);
            }
        }
        /// <summary>
        /// Frees the 40-byte iterator block and zeroes the pointer, so the object no longer refers
        /// to released memory.
        /// </summary>
        private void unsafe_Dispose()
        {
            unsafe
            {
                Module1.NativeDelete(_nativePtr.ToPointer(), 40);
            }
            _nativePtr = IntPtr.Zero;
        }
        /// <summary>
        /// Each call returns a separately allocated node, so every returned
        /// IteratorNodeGridTriangle must be disposed by the caller to release its 24 bytes.
        /// </summary>
        public unsafe IteratorNodeGridTriangle Next()
        {
            unsafe
            {
                GridTriangleIteratorNative* iteratorPtr = (GridTriangleIteratorNative*)_nativePtr.ToPointer();

                // The 24-byte block matches the size that IteratorNodeGridTriangle frees in its
                // own disposal.
                NodeTriangleIteratorNative* nativePtr = (NodeTriangleIteratorNative*)Module1.NativeNew(24);
                // Build the iterator
                NodeTriangleIteratorNative* result = null;
                try
                {
                    // Module1.Next receives the iterator and the fresh node block and returns the
                    // node pointer that gets wrapped.
                    if (nativePtr != null)
                        result = Module1.Next(iteratorPtr, nativePtr);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 24);
                    throw;
                }
                IntPtr resultPtr = new IntPtr(result);

                // Uses the IntPtr constructor, so the returned wrapper takes over the block and
                // frees it with 24 bytes on Dispose.
                return new IteratorNodeGridTriangle(resultPtr); 
            }
        }
        //
        // Size
        //
        public unsafe Int64 ExpectedTriangleCount()
        {
            unsafe
            {
                // Returns whatever count the native side computes for this iterator.
                return Module1.SizeCalc((GridTriangleIteratorNative *)_nativePtr.ToPointer());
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
