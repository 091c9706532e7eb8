using System;

namespace Wellemex.Wrappers.Grids {
    public partial class UndoableBinaryGrid {
        // Releases the undoable native grid and clears the pointer, so that the base class frees nothing twice.
        unsafe private void Destruct() {
            if (this._NativeBinaryGrid == IntPtr.Zero) return;
            // Destruct frees the heights and the history handle. The block is larger than a plain
            // grid's 1176 bytes because the undo part follows the grid.
            Module1.Destruct((BinaryGridNative*)this._NativeBinaryGrid.ToPointer());
            Module1.NativeDelete(this._NativeBinaryGrid.ToPointer(), 1248ul);
            this._NativeBinaryGrid = IntPtr.Zero;
        }
    }
}
