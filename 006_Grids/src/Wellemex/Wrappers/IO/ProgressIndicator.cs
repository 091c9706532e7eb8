using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.IO
{
    /// <summary>
    /// Progress of a long grid operation: a 40-byte native block whose first double the natives advance
    /// from 0 to 1 (fraction done) while they work.
    /// </summary>
    public class ProgressIndicator : IDisposable
    {
        private IntPtr _nativePtr;

        public ProgressIndicator()
        {
            _nativePtr = Marshal.AllocHGlobal(40);
            for (int i = 0; i < 40; i += 8) Marshal.WriteInt64(_nativePtr, i, 0);
        }

        public IntPtr GetNativePtr() { return _nativePtr; }

        // Fraction done, 0 to 1
        public double Progress
        {
            get { return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(_nativePtr)); }
        }

        public void Dispose()
        {
            if (_nativePtr != IntPtr.Zero) Marshal.FreeHGlobal(_nativePtr);
            _nativePtr = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
    }
}
