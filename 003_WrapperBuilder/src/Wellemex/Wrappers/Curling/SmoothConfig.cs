using System;

namespace Wellemex.Wrappers.Curling
{
    /// <summary>
    /// A configuration class used by the smooth function. 
    /// Smaller values make the level curves more detailed,
    /// larger values make the curves less detailed (smoother).
    /// </summary>
    public unsafe partial class SmoothConfig:IDisposable
    {
        private IntPtr _NativePtr;
        public IntPtr GetNativePtr()
        {
            return _NativePtr;
        }
        /// <summary>
        /// A configuration class used by the smooth function. 
        /// Smaller values make the level curves more detailed,
        /// larger values make the curves less detailed (smoother).
        /// </summary>
        public double Factor
        {
            get
            {
                // Factor is the double at offset 0. SmoothCurves reads it as the largest plan
                // distance from a vertex to the chord that still removes it.
                return *(double*)_NativePtr;
            }
            set
            {
                *(double*)_NativePtr = value;
            }
        }

        /// <summary>
        /// Frees the block; the 16 bytes must match the constructor. Factor must not be used
        /// afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)// If disposing equals true, dispose all managed 
            {         // and unmanaged resources. 

                //releasing unmanaged resource.

                Module1.NativeDelete((void*)_NativePtr, 16ul);
                // A repeat Dispose then passes null, which FreeMemory skips.
                _NativePtr = IntPtr.Zero;

            }
        }

        public void Dispose()
        {
            // Call Dispose with true to Dispose all managed 
            // and unmanaged resources 
            Dispose(true);
            // There is no point in both running a finalizer and having 
            // the object Disposed explicitly. Therefore, we can suppress 
            // execution of the finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
