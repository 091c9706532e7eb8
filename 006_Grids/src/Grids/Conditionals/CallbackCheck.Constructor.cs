/*
 * Builds a callback condition whose 8-byte native block holds only the function pointer of the
 * given delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    public partial class CallbackCheck
    {
        // The native check keeps the callback's function pointer, which Module1.CheckGridConditionValue calls back.
        public CallbackCheck(GridCheckGetValueDelegate callback)
            : base(IntPtr.Zero, false)
        {
            // The delegate is kept in a field so that the function pointer stays valid while the
            // native block uses it.
            _callback = callback;
            unsafe
            {
                void* nativePtr = Module1.NativeNew(8);
                *(IntPtr*)nativePtr = Marshal.GetFunctionPointerForDelegate(_callback);
                _nativePtr = new IntPtr(nativePtr);
            }
            _isPtrOwner = true;
        }
    }
}
