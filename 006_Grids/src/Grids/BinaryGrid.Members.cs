/*
 * Frees the native grid block and passes box and polygon edits on to the native grid functions.
 * Each edit stack-allocates or pins its coordinates and reads them as native point or corner
 * blocks. It also passes a progress block when a ProgressIndicator is given, or a null pointer
 * when it is not. Disposal releases the block only when this wrapper owns it, and it clears the
 * pointer so that a second call does nothing.
 */
using Wellemex.Wrappers.IO;

using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Grids
{
    public partial class BinaryGrid
    {
        private void unsafe_Dispose()
        {
            // A wrapper over a borrowed pointer must not free it, and the zero check makes
            // repeated disposal harmless.
            if (!_IsPtrOwner || _NativeBinaryGrid == IntPtr.Zero) return;
            unsafe
            {
                // Destruct frees the height array and any undo history before the 1176-byte block
                // itself is released.
                Module1.Destruct((BinaryGridNative*)_NativeBinaryGrid.ToPointer());
                Module1.NativeDelete(_NativeBinaryGrid.ToPointer(), 1176);
            }
            _NativeBinaryGrid = IntPtr.Zero;
        }

        //
        // Remove the nodes inside a box
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveRegion(double minX, double minY, double maxX, double maxY, ProgressIndicator progressIndicator)
        {
            unsafe
            {
                // Each corner is laid out as an x, y pair of doubles, which is how RemoveRegion
                // reads its corner pointers.
                double* lower = stackalloc double[] { minX, minY };
                double* upper = stackalloc double[] { maxX, maxY };
                // A null indicator becomes a null progress pointer, and the natives then skip
                // progress reporting.
                ProgressNative* nativeProgress = progressIndicator != null ? (ProgressNative*)progressIndicator.GetNativePtr().ToPointer() : null;
                return Module1.RemoveRegion((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), (emz*)lower, (emz*)upper, nativeProgress);
            }
        }

        //
        // Remove the nodes inside a contour (x, y pairs)
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveContour(double[] contourXY, ProgressIndicator progressIndicator)
        {
            unsafe
            {
                ProgressNative* nativeProgress = progressIndicator != null ? (ProgressNative*)progressIndicator.GetNativePtr().ToPointer() : null;
                fixed (double* xy = contourXY)
                {
                    // The flat array of x, y pairs is read in place as consecutive points, so a
                    // trailing odd value is ignored (7 doubles give 3 points).
                    Point2DNative* vertices = (Point2DNative*)xy;
                    // The native side gets the address of the vertex pointer; fewer than 3 points
                    // make it return false without touching the grid.
                    return Module1.RemoveContour((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), &vertices, (uint)(contourXY.Length / 2), nativeProgress);
                }
            }
        }

        //
        // Heights inside a contour (x, y pairs); height is the one of kSetToFixHeight
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetHeightsInContour(double[] contour, CONTOUR_OPERATION operation, double height)
        {
            unsafe
            {
                fixed (double* xy = contour)
                {
                    Point2DNative* vertices = (Point2DNative*)xy;
                    // The managed operation value is cast straight to the native enum, so its
                    // numeric value passes through unchanged.
                    return Module1.SetHeightsInContour((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), &vertices, (uint)(contour.Length / 2),
                                                       (BinaryGridNative.NativeContourOperation)operation, height);
                }
            }
        }
    }
}
