/*
 * Builds a native slope check with the chosen method and becomes its owner. The base starts empty
 * and not owning. The constructor then allocates native memory and constructs the check in it, and
 * only after that stores the pointer and takes ownership.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    public class SlopeCheck : IGridCheck
    {
        //
        // Build-In methods
        //
        public SlopeCheck(SLOPE_CALC_METHOD method)
            : base(IntPtr.Zero, false)
        {
            try
            {
                unsafe
                {
                    SlopeCheckNative* nativePtr = (SlopeCheckNative*)Module1.NativeNew(16);
                    SlopeCheckNative* result = null;
                    try
                    {
                        if (nativePtr != null)
                            result = Module1.Construct(nativePtr, (SlopeCheckNative.NativeSlopeCalcMethod)method);
                    }
                    catch
                    {
                        // Construction failed before ownership was taken, so the raw memory is
                        // freed here.
                        Module1.NativeDelete(nativePtr, 16);
                        throw;
                    }
                    // If allocation returned null, result stays null and the pointer is zero,
                    // which Dispose skips.
                    _nativePtr = new IntPtr(result);
                    _isPtrOwner = true;
                }
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        //
        // Build-in types
        //
        public enum SLOPE_CALC_METHOD : Int32
        {
            kMax = 0,
            kNS = 1,
            kEW = 2
        };
    }

}
