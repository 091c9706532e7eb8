/*
 * Frees the 112-byte configuration block and zeroes the pointer, which NativeDelete then skips on
 * a repeat call.
 */
using System;

namespace Wellemex.Wrappers.Volumes
{
    public partial class VolumeDiffCalcConfig
    {
        unsafe private void Destructor()
        {
            Module1.NativeDelete(_nativePtr.ToPointer(), 112ul);
            _nativePtr = IntPtr.Zero;
        }
    }
}
