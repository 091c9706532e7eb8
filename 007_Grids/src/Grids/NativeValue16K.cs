/*
 * Declares an opaque 16-byte value type holding only a long at offset 0, with three nested types
 * of 8, 16 and 56 bytes. Each size comes from StructLayout.Size, not from the fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16K
{
    private long value;
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [CLSCompliant(false)]
    public struct NativeInner8
    {
        private long value;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    public struct NativeInner16
    {
        private long value;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    public struct NativeInner56
    {
        private long value;
    }
}
