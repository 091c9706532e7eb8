/*
 * Declares opaque value types of 16 and 8 bytes; the layout attribute, not the single field, fixes
 * their size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock16
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8
{
    private long data;
}
