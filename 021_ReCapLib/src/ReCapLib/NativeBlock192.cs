/*
 * Opaque 192-byte struct: Size fixes its length, and the long field sets its alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 192)]
[NativeCppClass]
internal struct NativeBlock192
{
    private long data;
}
