using System;

namespace Wellemex.Wrappers.Curling
{
    public unsafe partial class LevelCurves
    {
        // The curves' native block: the handle of their vertex lists (set by BaseCurling.GenerateCurves).
        internal LevelCurves()
        {
            _NativePtr = (IntPtr)Module1.a(8ul);
        }

        private void a()
        {
            void* ptr = (void*)_NativePtr;
            if (ptr == null) return;
            Module1.Hold(ptr, null);
            Module1.b(ptr, 8ul);
            _NativePtr = IntPtr.Zero;
        }
    }
}
