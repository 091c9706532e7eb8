/*
 * Opaque 264-byte struct: Size fixes its length, and the long field sets its alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 264)]
[NativeCppClass]
internal struct NativeBlock264
{
    private long data;
}
