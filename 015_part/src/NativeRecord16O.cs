/*
 * Declares an opaque 16-byte native value and three opaque nested value types of 8, 56 and 16
 * bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16O
{
    private long field_0;
    /// <summary>
    /// Nested type declarations are not instance fields, so they leave the outer struct at 16
    /// bytes. Each nested size comes only from its StructLayout Size: NativeRecord56A holds one
    /// 8-byte field, and the other 48 bytes are padding.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [CLSCompliant(false)]
    public struct NativeRecord8J
    {
        private long field_0;
    }
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [CLSCompliant(false)]
    public struct NativeRecord56A
    {
        private long field_0;
    }
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [CLSCompliant(false)]
    public struct NativeRecord16P
    {
        private long field_0;
    }
};
