/*
 * Opaque 16-byte native class layout whose copy and release operations are delegated to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16A
{
    private long field_0;

    /// <summary>
    /// Copies source into target through CopyExceptionData; both pointers must address valid
    /// records.
    /// </summary>
    [SpecialName]
    public static unsafe void Copy(NativeRecord16A* target, NativeRecord16A* source)
    {
        Module1.CopyExceptionData(target, source);
    }

    /// <summary>
    /// Cleans up target through DestroyExceptionData; target must not be used as live data
    /// afterwards.
    /// </summary>
    [SpecialName]
    public static unsafe void Release(NativeRecord16A* target)
    {
        Module1.DestroyExceptionData(target);
    }
}
