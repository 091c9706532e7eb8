/*
 * Frees the 40-byte native cell iterator block without conditions and clears its pointer.
 */
namespace Wellemex.Wrappers.Grids
{
    public partial class IteratorGridCells
    {
        private void unsafe_Dispose()
        {
            unsafe { Module1.NativeDelete(_nativePtr.ToPointer(), 40); }
            _nativePtr = System.IntPtr.Zero;
        }
    }
}
