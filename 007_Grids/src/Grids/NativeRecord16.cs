/*
 * Opaque 16-byte native record with static copy and destroy helpers that pass raw pointers to
 * Module1; it declares one long field, but the size is fixed at 16.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16
{
    private long value;
    [SpecialName]
    public static unsafe void CopyFrom(NativeRecord16* destination, NativeRecord16* source)
    {
        Module1.NativeRecord16Copy((void*)destination, (void*)source);
    }
    [SpecialName]
    public static unsafe void Release(NativeRecord16* record)
    {
        Module1.NativeRecord16Destroy((void*)record);
    }
}
