/*
 * Base for AM3 importers whose native object is built and released by the derived class. The
 * constructor calls BuildNativeImporter. Dispose calls ReleaseNativeImporter only if _nativePtr is
 * nonzero at that point, then zeroes it.
 */
using System;
using System.Linq;
using Wellemex.Wrappers.IO;

namespace Wellemex.Wrappers.Formats.AM3
{
    /// <summary>
    /// Derive from this class to provide an import module for the AM3 format
    /// </summary>
    public abstract partial class WrappedAm3Importer : IAm3Importer, IDisposable
    {

        protected IntPtr _nativePtr;
        protected abstract void BuildNativeImporter();
        protected abstract void ReleaseNativeImporter();

        public virtual IntPtr GetNativePtr()
        {
            return _nativePtr;
        }


        public WrappedAm3Importer()
        {
            // This virtual call runs before the derived constructor body, so the override cannot
            // rely on fields that body initializes.
            BuildNativeImporter();
        }

        private void cleanupPtr()
        {
            if( _nativePtr != IntPtr.Zero )
            {
                ReleaseNativeImporter();
                _nativePtr = IntPtr.Zero;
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
            Dispose( true );
            System.GC.SuppressFinalize( this );
        }
    }
}
