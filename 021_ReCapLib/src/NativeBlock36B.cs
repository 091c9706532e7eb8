/*
 * Opaque 36-byte value type sized by its layout attribute, not its field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36B
{
    private int data;
}
