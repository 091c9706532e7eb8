/*
 * Declares an opaque 72-byte native value with three nested opaque types. The nested types do not
 * add to the outer 72 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeRecord72B
{
    private long field_0;
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [CLSCompliant(false)]
    public struct NativeRecord40A
    {
        private long field_0;
    }
    /// <summary>
    /// NativeRecord24Q and NativeRecord24R have identical 24-byte layouts but are distinct types,
    /// so a value of one cannot be passed where the other is expected.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeRecord24Q
    {
        private long field_0;
    }
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeRecord24R
    {
        private long field_0;
    }
};
