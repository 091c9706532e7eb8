// The constructor and release halves that the wrappers of CppImplementationDetails.cs call: destroy, then sized delete,
// unless the block is borrowed. The blocks own nothing beyond themselves, so destroying is releasing the block.
namespace Wellemex.CliWrapperTools
{
	public partial class NativeHandleWrapper
	{
		/// <summary>
		/// The 32-byte block arrives zeroed from NativeNew, and isBorrowed false marks it as owned
		/// by this wrapper.
		/// </summary>
		public unsafe NativeHandleWrapper()
		{
			this.nativePtr = (RawRecord32A*)Module1.NativeNew(32UL);
			this.isBorrowed = false;
		}
	}
	public partial class NativeSessionHandle
	{
		/// <summary>
		/// A borrowed or null pointer is not deleted, but the pointer is cleared in every case, so
		/// a repeat call does nothing. NativeDelete ignores the size and frees with
		/// Marshal.FreeHGlobal.
		/// </summary>
		private unsafe void ReleaseOnFinalize() { if (!this.isBorrowed && this.nativePtr != null) Module1.NativeDelete(this.nativePtr, 80UL); this.nativePtr = null; }
		/// <summary>
		/// Dispose and finalization release in the same way.
		/// </summary>
		private void ReleaseOnDispose() { this.ReleaseOnFinalize(); }
	}
	public partial class NativeObjectRef
	{
		/// <summary>
		/// The size comes from sizeof(RawRecord8F) rather than a literal; NativeDelete does not
		/// read it.
		/// </summary>
		private unsafe void ReleaseOnFinalize() { if (!this.isBorrowed && this.nativePtr != null) Module1.NativeDelete(this.nativePtr, (ulong)sizeof(RawRecord8F)); this.nativePtr = null; }
		private void ReleaseOnDispose() { this.ReleaseOnFinalize(); }
	}
	public partial class NativeRecordHandle
	{
		private unsafe void ReleaseOnFinalize() { if (!this.isBorrowed && this.nativePtr != null) Module1.NativeDelete(this.nativePtr, (ulong)sizeof(RawRecord8G)); this.nativePtr = null; }
		private void ReleaseOnDispose() { this.ReleaseOnFinalize(); }
	}
	public partial class NativeAllocation
	{
		/// <summary>
		/// 1176 is passed only as the size argument, and the whole block is freed either way.
		/// </summary>
		private unsafe void ReleaseOnFinalize() { if (!this.isBorrowed && this.nativePtr != null) Module1.NativeDelete(this.nativePtr, 1176UL); this.nativePtr = null; }
		private void ReleaseOnDispose() { this.ReleaseOnFinalize(); }
	}
	public partial class NativeSmallBlock
	{
		private unsafe void ReleaseOnFinalize() { if (!this.isBorrowed && this.nativePtr != null) Module1.NativeDelete(this.nativePtr, 272UL); this.nativePtr = null; }
		private void ReleaseOnDispose() { this.ReleaseOnFinalize(); }
	}
}
