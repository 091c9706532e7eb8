/*
 * Wraps one native XML properties reader: the constructor creates the native object through
 * Wrapper2, GetNativePtr hands the raw pointer to other code, and disposal frees it with
 * Wrapper2.NativeDelete. Dispose and the finalizer both go through Dispose(bool), whose two
 * release paths do the same work, so memory is freed whether or not callers dispose.
 */
using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Class that implements the Interface IBimPropertiesReader
    /// </summary>
    public class BimPropertiesReaderXml : IBimPropertiesReader, IDisposable
    {
        /// <summary>
        /// Gets a pointer to the native structure
        /// </summary>
        /// <returns>The pointer</returns>
        public IntPtr GetNativePtr()
        {
            // After disposal this returns IntPtr.Zero, so callers must not keep the pointer past
            // the wrapper's lifetime.
            return _nativePtr;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        unsafe public BimPropertiesReaderXml()
            : base()
        {
            // The reader always allocates its own native object, so every instance owns what it
            // frees.
            IntPtr ptrReader = (IntPtr) Wrapper2.wcBimPropertiesReaderXmlNew();
            _nativePtr = ptrReader;
        }

        #region IDisponsable

        /// <summary>
        /// Destructor
        /// </summary>
        ~BimPropertiesReaderXml()
        {
            Dispose(false);
        }

        private void ReleaseOnDispose()
        {
            // The zero check plus the reset below make a second release a no-op, so Dispose
            // followed by any later release never frees twice.
            if (_nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 1ul);
                }
            }

            _nativePtr = IntPtr.Zero;
        }

        private void ReleaseOnFinalize()
        {
            if (_nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 1ul);
                }
            }

            _nativePtr = IntPtr.Zero;
        }

        /// <summary>
        /// Reclaim Memory
        /// </summary>
        /// <param name="disposing">Managed Resources (Interface Method)</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                //Unmanaged Resources
                ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// Release Memory
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running again once the native object is already freed.
            GC.SuppressFinalize(this);
        }

        #endregion // IDisposable

        #region Protected_Members;

        protected IntPtr _nativePtr; //Native Pointer

        #endregion
    }
}
