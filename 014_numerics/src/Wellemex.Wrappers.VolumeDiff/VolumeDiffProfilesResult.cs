/*
 * Reads cut, fill and topsoil figures from a native profile result. An instance either owns a
 * block allocated and constructed here or wraps a pointer handed in by internal code. Most queries
 * come in three forms: an int index that is cast to ulong before it reaches Module1, a double
 * station value pk, and a form with no arguments. Each call reads the native object directly and
 * nothing is cached.
 */
using System;

namespace Wellemex.Wrappers.Volumes
{
    public partial class VolumeDiffProfilesResult : IDisposable
    {
        protected IntPtr _nativePtr;

        public static int NOT_FOUND = -1;

        unsafe public VolumeDiffProfilesResult()
        {
            // Uses the same allocate-then-construct pattern as the config. If
            // ConstructProfileResult throws, the finally block frees the block. A null allocation
            // leaves _nativePtr as IntPtr.Zero.
            ProfileResultNative* memory = (ProfileResultNative*)Module1.NativeNew(216ul);
            bool constructed = false;
            ProfileResultNative* native;
            try
            {
                if (memory != null)
                    native = Module1.ConstructProfileResult(memory);
                else
                    native = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.NativeDelete(memory, 216ul);
            }
            _nativePtr = new IntPtr(native);
        }

        internal VolumeDiffProfilesResult(IntPtr nativePtr)
        {
            // Wraps the given pointer without allocating or constructing, and nothing here copies
            // the block.
            _nativePtr = nativePtr;
        }

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        unsafe public double PeakAt(int i)
        {
            // Station returns a pointer that is dereferenced here. A negative i such as -1 becomes
            // 18446744073709551615 after the ulong cast.
            return *Module1.Station((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }

        unsafe public double CutArea(int i)
        {
            // Overload resolution decides the meaning: CutArea(3) takes this index form, while
            // CutArea(3.0) takes the pk form. A whole-number station passed as an int is therefore
            // treated as an index.
            return Module1.CutArea((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double CutArea(double pk)
        {
            return Module1.CutArea((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }
        unsafe public double CutArea()
        {
            return Module1.CutArea((ProfileResultNative*)_nativePtr.ToPointer());
        }

        unsafe public double FillArea(int i)
        {
            return Module1.FillArea((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double FillArea(double pk)
        {
            return Module1.FillArea((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }
        unsafe public double FillArea()
        {
            return Module1.FillArea((ProfileResultNative*)_nativePtr.ToPointer());
        }

        unsafe public double TopsoilArea(int i)
        {
            return Module1.TopsoilArea((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double TopsoilArea(double pk)
        {
            return Module1.TopsoilArea((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }

        unsafe public double Cut(int i)
        {
            return Module1.Cut((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double Cut(double pk)
        {
            return Module1.Cut((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }
        unsafe public double Cut()
        {
            return Module1.Cut((ProfileResultNative*)_nativePtr.ToPointer());
        }

        unsafe public double Fill(int i)
        {
            return Module1.Fill((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double Fill(double pk)
        {
            return Module1.Fill((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }
        unsafe public double Fill()
        {
            return Module1.Fill((ProfileResultNative*)_nativePtr.ToPointer());
        }

        unsafe public double Topsoil(int i)
        {
            return Module1.Topsoil((ProfileResultNative*)_nativePtr.ToPointer(), (ulong)i);
        }
        unsafe public double Topsoil(double pk)
        {
            return Module1.Topsoil((ProfileResultNative*)_nativePtr.ToPointer(), pk);
        }
        unsafe public double Topsoil()
        {
            return Module1.Topsoil((ProfileResultNative*)_nativePtr.ToPointer());
        }

        unsafe public int Size()
        {
            // The native count is narrowed to int in an unchecked cast, so a count above
            // int.MaxValue would wrap.
            return (int)Module1.Count((ProfileResultNative*)_nativePtr.ToPointer());
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native cleanup runs only from explicit Dispose.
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
