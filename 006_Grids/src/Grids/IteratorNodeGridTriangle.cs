/*
 * Wraps a single native triangle node held in a 24-byte native block, which Dispose always frees.
 * A node can be built over a grid from x, y, inc and tri values, built empty, or wrapped from a
 * pointer, as IteratorGridTriangle.Next does. IsValid and IsNull forward to native queries on the
 * held node.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids
{
    public class IteratorNodeGridTriangle : IDisposable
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
        // Constructors
        //
        public unsafe IteratorNodeGridTriangle(BinaryGrid grid, Int32 x, Int32 y, Int32 inc, Int32 tri)
        {
            unsafe
            {
                IntPtr gridPtr = grid.GetNativePtr();
                BinaryGridNative* grid_ = (BinaryGridNative*)gridPtr.ToPointer();

                // Reserves 24 bytes; the catch below and unsafe_Dispose both free it with that
                // same size.
                NodeTriangleIteratorNative* nativePtr = (NodeTriangleIteratorNative*)Module1.NativeNew(24);
                // Build the iterator
                NodeTriangleIteratorNative* result = null;
                try
                {
                    // The x, y, inc and tri values go unchanged to the native constructor together
                    // with the grid's pointer.
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, grid_, x, y, inc, tri);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 24);
                    throw;
                }

                // If allocation failed, result is null and the node holds IntPtr.Zero.
                _nativePtr = new IntPtr(result);
            }
        }
        /// <summary>
        /// Takes the given pointer as is. Because unsafe_Dispose frees 24 bytes unconditionally,
        /// the pointer must come from a 24-byte NativeNew block, as in IteratorGridTriangle.Next.
        /// </summary>
        public IteratorNodeGridTriangle(IntPtr nativeNode) { _nativePtr = nativeNode; }
        public unsafe IteratorNodeGridTriangle()
        {
            unsafe
            {
                // Builds an empty native node with the same allocate and free-on-throw sequence.
                NodeTriangleIteratorNative* nativePtr = (NodeTriangleIteratorNative*)Module1.NativeNew(24);
                NodeTriangleIteratorNative* result = null;
                try
                {
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 24);
                    throw;
                }
                _nativePtr = new IntPtr(result);
            }
        }
        /// <summary>
        /// Frees the node block and zeroes the pointer. There is no ownership flag, so wrapped
        /// pointers are freed too.
        /// </summary>
        private void unsafe_Dispose()
        {
            unsafe
            {
                Module1.NativeDelete(_nativePtr.ToPointer(), 24);
            }
            _nativePtr = IntPtr.Zero;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsValid()
        {
            unsafe
            {
                // Forwards the native node pointer and returns the native answer marshalled as a
                // one-byte bool.
                return Module1.IsValid((NodeTriangleIteratorNative*) _nativePtr.ToPointer());
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull()
        {
            unsafe
            {
                // Asks the native node whether it is null; this is separate from the managed
                // pointer being IntPtr.Zero.
                return Module1.IsNull((NodeTriangleIteratorNative*) _nativePtr.ToPointer());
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
