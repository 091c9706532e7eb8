using System;

namespace Wellemex.Wrappers.Volumes
{
    // The output block (56 bytes, zeroed): topsoil, cut and fill volumes, cut, fill and compared areas (doubles at 0 to 40).
    public partial class VolumeDiffOutputData
    {
        unsafe public VolumeDiffOutputData()
        {
            // The 56-byte block is released by Destructor with the same size.
            _nativePtr = new IntPtr(Module1.NativeNew(56ul));
        }
    }
}
