/*
 * Releases the 24-byte native region block only when this wrapper owns it; finalization goes
 * through the same release.
 */
using System;

namespace Wellemex.Wrappers.Grids.Region
{
    public partial class GridRegion
    {
        private void unmanaged_Dispose()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 24); }
                _nativePtr = IntPtr.Zero;
            }
        }

        private void unmanaged_DisposeFinalize() { unmanaged_Dispose(); }
    }
}
