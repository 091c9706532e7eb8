/*
 * Declares an opaque 72-byte value type with nested types of 24, 24 and 40 bytes. The nested types
 * are separate declarations, not fields, so they add nothing to the outer struct's size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeValue72
{
    private long value;
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct NativeInner24A
    {
        private long value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct NativeInner24B
    {
        private long value;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public struct NativeInner40
    {
        private long value;
    }
}
