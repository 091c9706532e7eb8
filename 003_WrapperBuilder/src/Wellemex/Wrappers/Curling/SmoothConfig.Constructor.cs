/*
 * Allocates the config's 16-byte native block zeroed, so Factor starts at 0.
 */
using System;

namespace Wellemex.Wrappers.Curling
{
    public unsafe partial class SmoothConfig
    {
        public SmoothConfig()
        {
            _NativePtr = (IntPtr)Module1.NativeNew(16ul);
        }
    }
}
