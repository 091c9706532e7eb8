/*
 * Declares an opaque 104-byte native value; the StructLayout Size pads past its one 8-byte field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeRecord104A
{
    private long field_0;
}
