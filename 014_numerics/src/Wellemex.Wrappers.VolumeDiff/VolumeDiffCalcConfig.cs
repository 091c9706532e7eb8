/*
 * Wraps a volume-difference configuration that is allocated natively and owned by this managed
 * object. GetNativePtr exposes the raw pointer that the calculation functions pass to native code.
 */
using System;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;


namespace Wellemex.Wrappers.Volumes
{
    public partial class VolumeDiffCalcConfig : IDisposable
    {
        unsafe public double CutFactor
        {
            // CutFactor is the first double of the native block and is read and written in place.
            get { return *((double *)_nativePtr.ToPointer()); }
            set { *((double *)_nativePtr.ToPointer()) = value; }
        }

        protected IntPtr _nativePtr;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        unsafe public VolumeDiffCalcConfig()
        {
            // The same byte size goes to NativeNew and NativeDelete. If ConstructConfig throws,
            // constructed stays false and the finally block frees the raw memory before the
            // exception propagates. A null allocation leaves _nativePtr as IntPtr.Zero.
            VolumeDiffConfigData* memory = (VolumeDiffConfigData*)Module1.NativeNew(112ul);
            bool constructed = false;
            VolumeDiffConfigData* native;
            try
            {
                if (memory != null)
                    native = Module1.ConstructConfig(memory);
                else
                    native = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.NativeDelete(memory, 112ul);
            }
            _nativePtr = new IntPtr(native);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native cleanup runs only on the explicit Dispose path.
            if (disposing)
                Destructor();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
