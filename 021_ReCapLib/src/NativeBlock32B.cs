/*
 * Opaque 32-byte value type sized by its layout attribute, not its field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock32B
{
    private long data;
}
