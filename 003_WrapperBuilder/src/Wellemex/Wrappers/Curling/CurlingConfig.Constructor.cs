/*
 * Allocates the config's 56-byte native block zeroed, so UniqueHeight starts at 0.
 */
using System;

namespace Wellemex.Wrappers.Curling
{
    public unsafe partial class CurlingConfig
    {
        public CurlingConfig()
        {
            _NativePtr = (IntPtr)Module1.NativeNew(56ul);
        }
    }
}
