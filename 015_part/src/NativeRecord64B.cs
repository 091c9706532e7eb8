/*
 * Gives managed code an opaque 64-byte native value, tagged UnsafeValueType, with one named 8-byte
 * field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord64B
{
    private long field_0;
}
