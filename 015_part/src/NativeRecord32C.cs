/*
 * Gives managed code an opaque 32-byte native value, tagged UnsafeValueType, with one named 8-byte
 * field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord32C
{
    private long field_0;
}
