using System;
using System.Runtime.InteropServices;

// The native half's destructors and copies. Native blocks come from Marshal.AllocHGlobal; a std::vector is
// three pointers (first, last, end of storage); a std::exception is its vtable slot and its what-text data
// (text pointer, owns-text flag).
internal static unsafe class Module1
{
    // Sized delete.
    internal static void NativeDelete(void* block, ulong size)
    {
        // The size is not needed, because FreeHGlobal frees the whole block.
        Marshal.FreeHGlobal((IntPtr)block);
    }

    // delete.
    internal static void NativeDelete(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }

    // ~CSF: its point cloud is the first member; the Params and index hold nothing.
    internal static void DestroyCsf(NativeCsfHandle* csf)
    {
        // The cast holds because the point cloud sits at offset 0 of the CSF.
        DestroyPointCloud((NativePointCloud*)csf);
    }

    // ~PointCloud: the vector of points gives back its storage.
    internal static void DestroyPointCloud(NativePointCloud* cloud)
    {
        ReleaseVector(cloud);
    }

    // ~Cloth: the particles vector (at 16) and the height values vector (at 96).
    internal static void DestroyCloth(ClothNativeState* cloth)
    {
        ReleaseVector((byte*)cloth + 16);
        ReleaseVector((byte*)cloth + 96);
    }

    private static void ReleaseVector(void* vector)
    {
        // All three pointers are zeroed after the storage is freed, so a repeated release hands
        // FreeHGlobal a zero pointer, which it ignores.
        NativeDelete(*(void**)vector);
        ((long*)vector)[0] = ((long*)vector)[1] = ((long*)vector)[2] = 0;
    }

    // Exception data copy: an owned text is duplicated, a borrowed one shared.
    internal static void CopyExceptionData(void* target, void* source)
    {
        sbyte* text = *(sbyte**)source;
        // A null text never counts as owned.
        bool owns = ((byte*)source)[8] != 0 && text != null;
        if (owns)
        {
            int length = 0;
            // length excludes the terminator; the copy below adds 1 to include it.
            while (text[length] != 0)
            {
                length++;
            }
            // Allocating with AllocHGlobal lets DestroyExceptionData free the copy through
            // NativeDelete.
            sbyte* copy = (sbyte*)Marshal.AllocHGlobal(length + 1);
            Buffer.MemoryCopy(text, copy, length + 1, length + 1);
            text = copy;
        }
        *(sbyte**)target = text;
        ((byte*)target)[8] = owns ? (byte)1 : (byte)0;
    }

    // Exception data destroy: an owned text is freed.
    internal static void DestroyExceptionData(void* data)
    {
        // A borrowed text is not freed. The pointer and the flag are cleared either way.
        if (((byte*)data)[8] != 0)
        {
            NativeDelete(*(void**)data);
        }
        *(void**)data = null;
        ((byte*)data)[8] = 0;
    }

    /// <summary>
    /// The what-text data follows the 8-byte vtable slot.
    /// </summary>
    internal static void CopyNativeException(NativeRecord24A* target, NativeRecord24A* source) { CopyException(target, source); }

    internal static void DestroyNativeException(NativeRecord24A* target) { DestroyExceptionData((byte*)target + 8); }

    internal static void CopyNativeException(NativeRecord24B* target, NativeRecord24B* source) { CopyException(target, source); }

    internal static void DestroyNativeException(NativeRecord24B* target) { DestroyExceptionData((byte*)target + 8); }

    internal static void CopyNativeException(NativeRecord24C* target, NativeRecord24C* source) { CopyException(target, source); }

    internal static void DestroyNativeException(NativeRecord24C* target) { DestroyExceptionData((byte*)target + 8); }

    // Exception copy constructor: same vtable slot, copied what-text data.
    private static void CopyException(void* target, void* source)
    {
        *(void**)target = *(void**)source;
        // The vtable slot is copied as it is; only the text is duplicated.
        CopyExceptionData((byte*)target + 8, (byte*)source + 8);
    }
}
