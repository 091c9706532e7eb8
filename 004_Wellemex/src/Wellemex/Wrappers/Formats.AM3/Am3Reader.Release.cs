/*
 * Releases the reader's native block once: Am3Reader_destruct frees the handle to its contents and
 * then the block.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public partial class Am3Reader
    {
        unsafe private void cleanupPtr()
        {
            if( _nativePtr != IntPtr.Zero )
            {
                Module1.Am3Reader_destruct( _nativePtr.ToPointer() );
                // Zeroed so a repeat call skips the destruct.
                _nativePtr = IntPtr.Zero;
            }
        }
    }
}
