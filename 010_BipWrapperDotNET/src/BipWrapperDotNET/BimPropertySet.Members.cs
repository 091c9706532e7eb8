/*
 * Lets a property set wrapper fetch its properties as typed wrappers and free its native block;
 * Get hands out pointers the set still owns, so those wrappers are valid only while the set lives.
 */
using System;

namespace Wellemex.Wrappers.BIM
{
    public partial class BimPropertySet
    {
        /// <summary>
        /// Wraps the property stored at the index (the set keeps it) as its typed subclass
        /// </summary>
        public unsafe BimProperty Get(int index)
        {
            return BimProperty.Wrap((IntPtr)Wrapper2.wcBimPropertySetVec_at((Wellemex.Collections.NativePropertyList*)(_nativePtr).ToPointer(), (uint)index));
        }

        private void ReleaseOnDispose()
        {
            // A wrapper that does not own its block only drops the pointer and leaves the block to
            // its owner.
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    Wrapper2.wcBimPropertySetDestroy((Wellemex.BIM.BimPropertySet*)(_nativePtr).ToPointer());
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 24ul);
                }
            }

            _nativePtr = IntPtr.Zero;
        }

        private void ReleaseOnFinalize()
        {
            ReleaseOnDispose();
        }
    }
}
