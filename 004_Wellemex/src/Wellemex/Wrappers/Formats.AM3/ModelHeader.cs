/*
 * Wraps a native model header pointer, either owned or borrowed, with its id held in the first
 * eight bytes. Dispose destructs the native object only when this wrapper owns it.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
	public partial class ModelHeader : IDisposable
    {
        protected IntPtr _nativePtr;
        protected bool _isPtrOwner;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        public ModelHeader(IntPtr ptr, bool isOwner)
        {
            _nativePtr = ptr;
            _isPtrOwner = isOwner;
        }

        /// <summary>
        /// Borrowed pointers are left untouched; an owned one is destructed once and zeroed, so
        /// later Dispose calls skip it.
        /// </summary>
        unsafe private void cleanupPtr()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                Module1.ModelHeader_destruct(_nativePtr.ToPointer());
                _nativePtr = IntPtr.Zero;
            }
        }

        unsafe public ulong Id
        {
            get
            {
                // Reading Id after an owned header is disposed dereferences a zero pointer, so the
                // header must still be live.
                return *(UInt64*)_nativePtr.ToPointer();
            }

            set
            {
                *(UInt64*)_nativePtr.ToPointer() = value;
            }
        }

        protected virtual void Dispose(bool isManuallyDisposing)
        {
            if (isManuallyDisposing)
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
