using System;

namespace Wellemex.Wrappers.Curling
{
    public unsafe partial class CurlingConfig:IDisposable
    {
        private IntPtr _NativePtr;
        public IntPtr GetNativePtr()
        {
            return _NativePtr;
        }

        /// <summary>
        /// If the vertical height difference between two curling stones is equal 
        /// or lower than UniqueHeight, they might get coupled. 
        /// In some cases the couple can't be determined. 
        /// <para>Once the maximum number of unsorted curling stones are reached, 
        /// algorithms which can sort again will automatically run.</para>
        /// <para>Curling stone in this case means the starting point of a curve.</para>
        /// </summary>
        public double UniqueHeight
        {
            get
            {
                // UniqueHeight is the double at offset 0, which GenerateCurves reads as its height
                // tolerance.
                return *(double*)_NativePtr;
            }
            set
            {
                *(double*)_NativePtr = value;
            }
        }

        /// <summary>
        /// Frees the 56-byte block. UniqueHeight must not be read or set afterwards, since it goes
        /// through this pointer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)// If disposing equals true, dispose all managed 
            {         // and unmanaged resources. 


                //releasing unmanaged resource.

                Module1.NativeDelete((void*)_NativePtr, 56ul);
                // With the pointer zeroed, a repeat Dispose passes null, which FreeMemory ignores.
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
