/*
 * Wraps a native curling object: the constructor gets a 104-byte block from Module1 and builds the
 * object in it, and Dispose destroys the object and frees the block. GenerateCurves passes that
 * pointer to native code along with the raw pointers of a CurlingConfig, an optional
 * ProgressIndicator and a new LevelCurves, which the native code fills. The config and indicator
 * only lend their pointers, so they must not be disposed before the call returns.
 */
using System;
using Wellemex;
using Wellemex.Wrappers.IO;
namespace Wellemex.Wrappers.Curling
{
    public unsafe class BaseCurling:IDisposable
    {
        protected IntPtr _NativePtr;
        public BaseCurling()
        {
            // Memory is allocated first and the object is built into it separately, so if the
            // constructor throws, only the finally below can free the block.
            var ptr = (NativeCurlingBase*)Module1.NativeNew(104ul);
            NativeCurlingBase* native = null;
            bool constructed = false;
            try
            {
                // If allocation returned null, native stays null and _NativePtr ends up
                // IntPtr.Zero, which Dispose then skips.
                if (ptr != null)
                    native = Module1.ConstructCurlingBase(ptr);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.NativeDelete((void*)ptr, 104ul);
            }
            _NativePtr = new IntPtr(native);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)// If disposing equals true, dispose all managed 
            {         // and unmanaged resources. 
                void* ptr = (void*)_NativePtr;
                if (ptr != null)
                {
                    // The destructor runs before the memory is freed, and the free uses the same
                    // 104 bytes as the allocation. Zeroing the field makes a second Dispose do
                    // nothing.
                    Module1.DestructCurlingBase((NativeCurlingBase*)ptr);
                    Module1.NativeDelete(ptr, 104ul);
                    _NativePtr = IntPtr.Zero;
                }
            }
        }
        public IntPtr GetNativePtr()
        {
            return _NativePtr;
        }
        public LevelCurves GenerateCurves(CurlingConfig config, ProgressIndicator progressIndicator)
        {
                void* ptr = (void*)_NativePtr;
                LevelCurves lcurves = new LevelCurves();
                void* ptrConfig, ptrIndicator;
                void* ptrCurves = (void*)lcurves.GetNativePtr();
                ptrConfig =  (void*)config.GetNativePtr();
                ptrIndicator = (void*)progressIndicator.GetNativePtr();
                // On false the new LevelCurves is disposed and null is returned. On true the
                // caller owns the returned object and must dispose it.
                if (Module1.GenerateCurves((NativeCurlingBase*)ptr, (NativeLevelCurves*)ptrCurves, (NativeCurlingConfig*)ptrConfig, (NativeProgressIndicator*)ptrIndicator))
                    return lcurves;
                lcurves.Dispose();
            return null;
        }
        public LevelCurves GenerateCurves(CurlingConfig config)
        {
                void* ptr = (void*)_NativePtr;
                LevelCurves lcurves = new LevelCurves();
                void* ptrCurves = (void*)lcurves.GetNativePtr();
                void* ptrConfig = (void*)config.GetNativePtr();
                // Same flow as the overload above, but native code gets a null progress indicator.
                if (Module1.GenerateCurves((NativeCurlingBase*)ptr, (NativeLevelCurves*)ptrCurves, (NativeCurlingConfig*)ptrConfig, (NativeProgressIndicator*)null))
                    return lcurves;
                lcurves.Dispose();
            return null;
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
