using System;

namespace Wellemex.Wrappers.Curling
{
    public unsafe partial class LevelCurves
    {
        // The curves' native block: the handle of their vertex lists (set by BaseCurling.GenerateCurves).
        internal LevelCurves()
        {
            // An 8-byte zeroed block holding one GCHandle; zero means no curves generated yet.
            _NativePtr = (IntPtr)Module1.NativeNew(8ul);
        }

        private void ReleaseNative()
        {
            void* ptr = (void*)_NativePtr;
            if (ptr == null) return;
            // Freeing the handle first releases the curve lists; deleting the block alone would
            // keep them rooted.
            Module1.Hold(ptr, null);
            Module1.NativeDelete(ptr, 8ul);
            _NativePtr = IntPtr.Zero;
        }
    }
}
