/*
 * Wraps a native texture pointer, owned or borrowed, and fetches its file name from native code.
 * Dispose destructs the native object only when it is owned.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
	public class ModelTexture : IDisposable
    {
        protected IntPtr _nativePtr;
        protected bool _isPtrOwner;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        /// <summary>
        /// The pointer is stored as given; with isOwner false, the caller stays responsible for
        /// freeing it.
        /// </summary>
        public ModelTexture( IntPtr ptr, bool isOwner )
        {
            _nativePtr = ptr;
            _isPtrOwner = isOwner;
        }

        unsafe private void cleanupPtr()
        {
            if( _isPtrOwner && _nativePtr != IntPtr.Zero )
            {
                Module1.ModelTexture_destruct( _nativePtr.ToPointer() );
                _nativePtr = IntPtr.Zero;
            }
        }

        unsafe public string File
		{
			get
			{
                // Fetched anew from native code on each read, so the result reflects the native
                // object at that moment.
                return Module1.ModelTexture_File_get( _nativePtr.ToPointer() );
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
