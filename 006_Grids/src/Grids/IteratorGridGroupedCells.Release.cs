/*
 * Frees the 48-byte native grouped-cell iterator block and clears its pointer.
 */
namespace Wellemex.Wrappers.Grids
{
    public partial class IteratorGridGroupedCells
    {
        private void unsafe_Dispose()
        {
            unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 48); }
            _nativePtr = System.IntPtr.Zero;
        }
    }
}
