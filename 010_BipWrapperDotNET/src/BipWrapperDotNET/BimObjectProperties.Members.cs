/*
 * Gives the wrapper of an object's list of property sets indexed access and its release path: Get
 * wraps a set that stays in the list, while disposal or finalization destroys the list's sets and
 * handle before freeing its 24-byte block.
 */
using System;

namespace Wellemex.Wrappers.BIM
{
    public partial class BimObjectProperties
    {
        /// <summary>
        /// Wraps the property set stored at the index (the list keeps it)
        /// </summary>
        public unsafe BimPropertySet Get(int index)
        {
            return new BimPropertySet((IntPtr)Wrapper2.wcBimObjPropertiesVec_at((Wellemex.Collections.NativePropertySetList*)(_nativePtr).ToPointer(), (uint)index));
        }

        private void ReleaseOnDispose()
        {
            if (_nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    Wrapper2.wcBimObjPropertiesDestroy((Wellemex.Collections.NativePropertySetList*)(_nativePtr).ToPointer());
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 24ul);
                }
            }

            // Cleared even when already zero, so a later dispose or finalizer call skips all the
            // frees.
            _nativePtr = IntPtr.Zero;
        }

        private void ReleaseOnFinalize()
        {
            ReleaseOnDispose();
        }
    }
}
