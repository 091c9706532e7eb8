/*
 * Wraps a native material whose id lives in the first eight bytes of its buffer.
 * Am3Reader.Material fills that buffer, and Dispose destructs it only when this wrapper owns it.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
	public partial class ModelMaterial : IDisposable
	{
		protected ModelTexture _texture;

        protected IntPtr _nativePtr;
        protected bool _isPtrOwner;
        
        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        unsafe private void cleanupPtr()
        {
            // Zeroing the pointer after the destruct call means a repeated Dispose skips the
            // native release.
            if( _isPtrOwner && _nativePtr != IntPtr.Zero )
            {
                Module1.ModelMaterial_destruct( _nativePtr.ToPointer() );
                _nativePtr = IntPtr.Zero;
            }
        }

		unsafe public ulong Id
		{
			get
			{
                return *(UInt64*)_nativePtr.ToPointer();
			}

			set
			{
				*(UInt64*)_nativePtr.ToPointer() = value;
			}
		}
		
		public ModelTexture DiffuseTexture
		{
			// Returns the stored texture wrapper without consulting native memory.
			get
			{
				return _texture;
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
