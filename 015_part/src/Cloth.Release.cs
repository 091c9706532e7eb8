using System;

namespace ClothSimulationFilter.NET
{
    public partial class Cloth
    {
        // Release when owner: destroy the native cloth and delete its 128 bytes.
        private unsafe void ReleaseOnDispose()
        {
            // Only the owner releases the block. Zeroing the pointer makes a repeated call do
            // nothing.
            if (this._isPtrOwner && this._nativePtr != IntPtr.Zero)
            {
                // The vectors inside are freed before the 128-byte block that holds them.
                Module1.DestroyCloth(this.GetNativeState());
                Module1.NativeDelete(this._nativePtr.ToPointer(), 128ul);
                this._nativePtr = IntPtr.Zero;
            }
        }
    }
}
