/*
 * Frees the model's native block only when this wrapper owns it; a block it doesn't own is left
 * untouched.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public partial class ImportableModel
    {
        unsafe private void cleanupPtr()
        {
            if( _isOwner && _nativePtr != IntPtr.Zero )
            {
                Module1.ImportableModel_destruct( _nativePtr.ToPointer() );
                // Zeroed so a second call frees nothing.
                _nativePtr = IntPtr.Zero;
            }
        }
    }
}
