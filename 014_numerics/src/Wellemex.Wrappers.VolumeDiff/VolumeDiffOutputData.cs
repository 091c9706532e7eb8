/*
 * Exposes volume-difference results held in a native block that Dispose frees.
 */
using System;

namespace Wellemex.Wrappers.Volumes
{
    public partial class VolumeDiffOutputData : IDisposable
    {
        public double TopsoilVol
        {
            get
            {
                unsafe
                {
                    // TopsoilVol is the first double of the native block and is read and written
                    // directly, with no managed copy.
                    return *((double*)_nativePtr.ToPointer());
                }
            }
            set
            {
                unsafe
                {
                    *((double*)_nativePtr.ToPointer()) = value;
                }
            }
        }
        protected IntPtr _nativePtr;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }
        private unsafe void Destructor()
        {
            Module1.NativeDelete(_nativePtr.ToPointer(), 56ul);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only explicit disposal frees the native block. Dispose(false) does nothing.
            if (disposing)
            {
                Destructor();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
