/*
 * Opaque 24-byte native class layout whose copy and release operations are delegated to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24B
{
    private long field_0;

    /// <summary>
    /// Copies source into target through CopyNativeException; both pointers must address valid
    /// records.
    /// </summary>
    [SpecialName]
    public static unsafe void Copy(NativeRecord24B* target, NativeRecord24B* source)
    {
        Module1.CopyNativeException(target, source);
    }

    /// <summary>
    /// Cleans up target through DestroyNativeException; target must not be used as live data
    /// afterwards.
    /// </summary>
    [SpecialName]
    public static unsafe void Release(NativeRecord24B* target)
    {
        Module1.DestroyNativeException(target);
    }
}
