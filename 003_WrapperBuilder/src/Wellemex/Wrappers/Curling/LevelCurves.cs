using System;

namespace Wellemex.Wrappers.Curling
{
    /// <summary>
    /// A collection of curves, where each curve represents the movement of a curling
    /// stone represented by its unique identifier.
    /// </summary>
    public unsafe partial class LevelCurves: IDisposable
    {
        /// <summary>
        /// Whoever receives these curves from GenerateCurves owns them and must dispose them.
        /// </summary>
        private IntPtr _NativePtr;
        public IntPtr GetNativePtr()
        {
            return _NativePtr;
        }

        /// <summary>
        /// Smoothes curling stone curves by removing unnecessary vertices.
        /// </summary>
        /// <param name="config">Configuration which will be used by this algorithm.</param>
        public void Smooth(SmoothConfig config)
        {
                // Smooths in place. It needs curves filled by GenerateCurves, because the list is
                // read through the block's handle.
                void* ptr = (void*)_NativePtr;
                void* ptrConfig = (void*)config.GetNativePtr();
                Module1.SmoothCurves((NativeLevelCurves*)ptr, (NativeSmoothConfig*)ptrConfig);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)// If disposing equals true, dispose all managed 
            {         // and unmanaged resources. 


                // ReleaseNative returns early once the pointer is zero, so Dispose can be called
                // more than once.
                ReleaseNative();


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
