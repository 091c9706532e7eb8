/*
 * Wraps a native iterator over a grid's vertices. The constructor takes the grid's native pointer,
 * requests a 24-byte block and builds the iterator in it; if that build throws, the block is
 * handed back. Dispose(true) releases the block through Destruct and clears the pointer, while the
 * disposing-false path releases nothing.
 */
using Wellemex.Wrappers.IO;
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace Wellemex.Wrappers.Grids {
    public class IteratorGridVertices : IDisposable {

        IntPtr _NativeIterVert;
        public IntPtr GetNativePtr() {
            return this._NativeIterVert;
        }

        public unsafe IteratorGridVertices(BinaryGrid grid) {
            IntPtr ptr = grid.GetNativePtr();
            var ptrgrid = (BinaryGridNative*)ptr.ToPointer();
            var buffer = (IterGridVerticesNative*)Module1.NativeNew(24ul);
            try {
                IterGridVerticesNative* ptrnative;
                if (buffer != null) {
                    ptrnative = Module1.CreateIterGridVertices(buffer, ptrgrid);
                } else {
                    ptrnative = null;
                }
                this._NativeIterVert = new IntPtr(ptrnative);
            } catch {
                Module1.NativeDelete(buffer, 24ul);
                throw;
            }
        }

        /// <summary>
        /// Passes the same 24-byte size used at construction, then zeroes the field so GetNativePtr
        /// afterwards returns IntPtr.Zero.
        /// </summary>
        unsafe private void Destruct() {
            Module1.NativeDelete(this._NativeIterVert.ToPointer(), 24ul);
            this._NativeIterVert = IntPtr.Zero;
        }

        virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                // Unmanaged memory release:
                this.Destruct();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
