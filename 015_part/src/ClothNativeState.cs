/*
 * Gives managed code an opaque 128-byte native value, tagged UnsafeValueType, with only its first
 * 8 bytes named.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
[UnsafeValueType]
internal struct ClothNativeState
{
    private long field_0;
}
