/*
 * Frees the station table's row buffer through Destruct, then its 216-byte block; a zero pointer
 * makes repeat calls return at once.
 */
using System;

namespace Wellemex.Wrappers.Volumes
{
    public partial class VolumeDiffProfilesResult
    {
        unsafe private void Destructor()
        {
            if (_nativePtr == IntPtr.Zero) return;
            Module1.Destruct((ProfileResultNative*)_nativePtr.ToPointer());
            Module1.NativeDelete(_nativePtr.ToPointer(), 216ul);
            _nativePtr = IntPtr.Zero;
        }
    }
}
