/*
 * Wraps a native model pointer supplied by the caller, reading and writing its id directly in
 * native memory.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
	/// <summary>
	/// A model, used only to transfer model data between two formats.
	/// </summary>
	public partial class ImportableModel : IDisposable
    {
        protected IntPtr _nativePtr;
        /// <summary>
        /// Records whether this wrapper was handed ownership of the native object or only borrows
        /// it.
        /// </summary>
        protected bool _isOwner;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

		public ImportableModel(IntPtr ptr, bool isOwner )
		{
            _nativePtr = ptr;
            _isOwner = isOwner;
		}

		unsafe public UInt64 Id
		{
			get
			{
                // The id is the first eight bytes at the pointer, so the pointer must be nonzero
                // and point at live memory.
                return *(ulong*)_nativePtr.ToPointer();
			}

			set
            {
                *(ulong*)_nativePtr.ToPointer() = value;
            }
        }

        protected virtual void Dispose( bool isManuallyDisposing )
        {
            if( isManuallyDisposing )
            {
                this.cleanupPtr();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
