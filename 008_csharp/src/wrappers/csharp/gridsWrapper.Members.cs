namespace Wellemex.Wrappers.Grids
{
using System;
using System.Runtime.InteropServices;

public partial class PyramidGrid
{
    // An empty pyramid over a new undoable grid; Merge fills it. _action (OnChanged) is what the pyramid calls after each
    // change of its heights.
    unsafe public PyramidGrid() {
        void* allocMem = Module1.NativeNew(sizeof(NativePyramidGrid));
        // _action must be set before ConstructPyramid, which subscribes it to the grid's
        // EditionEnds.
        _action = OnChanged;
        _nativePtr = new IntPtr(Module1.ConstructPyramid((NativePyramidGrid*)allocMem, _action));
    }

    unsafe void _destructor() {
        // _nativePtr is zeroed below, so a second call does nothing.
        if (_nativePtr == IntPtr.Zero) return;
        // Destruct before delete, because DestructPyramid reads the GCHandle stored inside the
        // block.
        Module1.DestructPyramid((NativePyramidGrid*)_nativePtr.ToPointer());
        Module1.NativeDelete(_nativePtr.ToPointer(), sizeof(NativePyramidGrid));
        _nativePtr = IntPtr.Zero;
    }

    // Heights inside a contour (x, y pairs), as the grid's own contour edit; undoable.
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetHeightsInContour(double[] contour, CONTOUR_OPERATION operation, double height) {
        return GetBinaryGrid().SetHeightsInContour(contour, (BinaryGrid.CONTOUR_OPERATION)operation, height);
    }
}

} // end namespace
