/*
 * Owns a native conversion-parameter object through a raw pointer and releases it on Dispose,
 * destructing it at most once.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public class Am3ConversionParameters : IDisposable
    {
        unsafe IntPtr param;
        
        public IntPtr GetNativePtr()
        {
            return param;
        }

        /// <summary>
        /// Destructs only a nonzero pointer and then zeroes it, so a second Dispose call does
        /// nothing.
        /// </summary>
        private unsafe void cleanupPtr()
        {
            if( param != IntPtr.Zero )
            {
                Module1.Am3ConversionParameters_destruct( param.ToPointer() );
                param = IntPtr.Zero;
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
