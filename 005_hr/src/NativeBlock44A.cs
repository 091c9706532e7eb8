/*
 * Opaque 44-byte native C++ struct; only its size matters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44A
{
	private int value;
}
