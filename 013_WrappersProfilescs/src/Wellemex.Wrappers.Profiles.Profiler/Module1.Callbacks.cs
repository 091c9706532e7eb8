/*
 * Passes managed objects to native code as opaque pointers and classifies file paths by extension.
 * AllocateGcHandle wraps an object in a GC handle and returns the handle as a pointer. The Get
 * helpers cast such a pointer back to its typed target, and FreeGcHandle releases it once no
 * further lookups will occur.
 */
using Wellemex.Wrappers.Profiles;

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void* AllocateGcHandle(object target)
    {
        // A normal handle keeps the target reachable until it is freed, but the object may still
        // move, so the pointer names the handle rather than the object.
        return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(target));
    }
    internal static unsafe void FreeGcHandle(void* handle)
    {
        IntPtr intPtr = (IntPtr)handle;
        GCHandle gCHandle = (GCHandle)intPtr;
        // After Free, the same pointer must not reach any Get helper.
        gCHandle.Free();
    }
    internal static bool IsNativeModuleExtension(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            string text = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(text))
            {
                // Lowercasing makes the match case-insensitive, so "A.MLL" counts.
                text = text.ToLower();
                int num;
                if (!(text == ".mde") && !(text == ".mll"))
                    num = 0;
                else
                    num = 1;
                // This is true only when num is 1, meaning the extension was .mde or .mll.
                return (uint)num > 0u;
            }
        }
        return false;
    }
    internal static bool IsSupExtension(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            string text = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(text))
            {
                text = text.ToLower();
                return text == ".sup";
            }
        }
        return false;
    }
    internal static unsafe double ReadNativeProfileCoordinate(GcHandleCell* vertexRoot, ulong axis)
    {
        // The cell's first 8 bytes are read as the handle pointer.
        IFacedProfilableEntityVertex facedProfilableEntityVertex = GetProfileEntityVertex((void*)(*(ulong*)vertexRoot));
        // Axis 0 gives X, 1 gives Y and 2 gives Z; any other value yields 0.
        if (axis != 0uL)
        {
            if (axis != 1uL)
            {
                if (axis != 2uL)
                    return 0;
                return facedProfilableEntityVertex.Z;
            }
            return facedProfilableEntityVertex.Y;
        }
        return facedProfilableEntityVertex.X;
    }
    internal static unsafe IFacedProfilableEntityVertex GetProfileEntityVertex(void* handle)
    {
        IntPtr intPtr = (IntPtr)handle;
        GCHandle gCHandle = (GCHandle)intPtr;
        // The cast throws if the handle holds a different type.
        return (IFacedProfilableEntityVertex)gCHandle.Target;
    }
    internal static unsafe Queue<nint> GetNativeQueue(void* handle)
    {
        IntPtr intPtr = (IntPtr)handle;
        GCHandle gCHandle = (GCHandle)intPtr;
        return (Queue<nint>)gCHandle.Target;
    }
    internal static unsafe IFacedProfilableEntity GetProfileEntity(void* handle)
    {
        IntPtr intPtr = (IntPtr)handle;
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IFacedProfilableEntity)gCHandle.Target;
    }
    internal static unsafe Func<bool, double[]> GetProfileSampleFunc(void* handle)
    {
        IntPtr intPtr = (IntPtr)handle;
        GCHandle gCHandle = (GCHandle)intPtr;
        return (Func<bool, double[]>)gCHandle.Target;
    }
}
