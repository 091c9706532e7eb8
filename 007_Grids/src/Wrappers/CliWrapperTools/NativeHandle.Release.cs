namespace Wellemex.CliWrapperTools
{
	public partial class NativeHandle
	{
		// The flag is the borrowed one (GridDataLayer passes true for a layer its grid owns, as 013's
		// NativeHandleWrapper(pointer, borrowed)): a borrowed pointer is only dropped, an owned layer is deleted.
		private unsafe void ReleaseOnDispose()
		{
			// Only an owned, non-null pointer is deleted. The pointer is nulled either way, so a
			// second call does nothing.
			if (!this.isBorrowed && this.pointer != null) Module1.DeleteLayer(this.pointer);
			this.pointer = null;
		}
	}
}
