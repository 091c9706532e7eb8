/*
 * Declares an opaque 72-byte native value with a nested 4-byte type that uses explicit layout and
 * holds its own nested 4-byte type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeRecord72A
{
    private long field_0;
    /// <summary>
    /// Explicit layout puts each field at its FieldOffset. Here the single int sits at offset 0 and
    /// fills all 4 bytes.
    /// </summary>
    [NativeCppClass]
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct NativeOverlay4
    {
        [FieldOffset(0)]
        private int field_0;
        /// <summary>
        /// Nested inside the overlay type and not a field of it, so it leaves the overlay at 4
        /// bytes.
        /// </summary>
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [CLSCompliant(false)]
        public struct NativeWord4
        {
            private int field_0;
        }
    }
};
