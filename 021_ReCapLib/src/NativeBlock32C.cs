/*
 * Opaque 32-byte value type with a nested 16-byte type whose explicit layout places its only field
 * at offset zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32C
{
    private long data;

    [StructLayout(LayoutKind.Explicit, Size = 16)]
    [UnsafeValueType]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct NativeUnion16
    {
        [FieldOffset(0)]
        private long data;
    }
}
